/*
 * Reads the formatting held for bookmarks in the checker table and returns it as a DataTable,
 * building one SELECT statement as text. The master bookmark table is left-joined to the checker
 * table by bookmark id and to the default-format table by bookmark type. Every formatting column
 * except the builder-formatting flag takes the checker value unless it is null, and in that case
 * takes the default value. The requested type decides which formatting columns follow the name, id
 * and type columns, and the type and id arguments add WHERE conditions whose values are sent as
 * parameters. The text and the parameter array go to the wrapper's GetDataTable, failures are
 * logged and rethrown, and the finally block logs and clears the locals on every call.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.DB_Provider.BookMarkMaster
{
    internal partial class DB_BookmarkMaster
    {
        /// <summary>
        /// Returns the pending formatting of bookmarks, with each value taken from the checker
        /// table or, when null there, from the default for the bookmark type. Both arguments
        /// default to "", which means no filter. A null argument throws at ToUpper or at the
        /// comparisons. That exception is caught, logged and thrown again as a new Exception.
        /// </summary>
        internal DataTable DBGetFormatDetails_checker(string bookMarkID = "", string bookMarkType = "")
        {
            // This is declared outside the try block so that the finally block can clear it.
            IFINIQDBAccess db;
            // Like db, the builder is assigned only inside the try block. The finally block
            // assigns null to both without reading them, so the compiler accepts this even on a
            // path where FINIQDBAccess threw before either one was assigned.
            StringBuilder SqlQuery;
            // Every step sits inside this try, from getting the wrapper to running the query. A
            // failure in FINIQDBAccess, in GetINParameter or in GetDataTable therefore takes the
            // same log-and-rethrow path as a null argument does.
            try
            {
                // The result holder exists only inside the try block. It is filled by the single
                // GetDataTable call near the end and returned as it is, with no change to its rows
                // or columns.
                DataTable RptJoins;
                // There are two parameter slots, and the filters below decide which ones are
                // filled. With no filters both stay null. With only an id, slot 0 holds @BMId.
                // With a type and an id, slot 0 holds @BMType and slot 1 holds @BMId.
                IDbDataParameter[] idp = new IDbDataParameter[2];

                // The connection wrapper comes from this class. It is used here only to build
                // parameters and to run the query.
                db = FINIQDBAccess();

                // The query is built as text, and the only runtime values are the parameters.
                SqlQuery = new StringBuilder("");
                // AppendLine with an empty string adds only a line break, so the SQL text starts
                // with a newline before SELECT. Whitespace before the first keyword does not
                // change the statement.
                SqlQuery.AppendLine("");
                // The name, id and type columns open the select list for every type, "FILE"
                // included.
                SqlQuery.AppendLine(" SELECT DBM.Bookmark_Name");
                // Both the checker join and the optional @BMId filter match on this id, so each
                // result row's checker values come from the checker row whose DBM_Bookmark_ID
                // equals it.
                SqlQuery.AppendLine(" 	,DBM.Bookmark_ID");
                // The type column is also the key of the default-format join further down. When
                // the upper-case form of bookMarkType is none of ALL, GRAPH, IMAGE, TABLE or TEXT,
                // no branch below adds a column and the result has only these three columns. This
                // includes the empty default, which also writes no type filter.
                SqlQuery.AppendLine(" 	,DBM.Bookmark_Type");
                // "ALL" returns the graph, image, table and text columns together. The sets are
                // not the same as the typed branches: the axis value-type columns and the extra
                // table header and width columns appear only under their own types.
                if (bookMarkType.ToUpper() == "ALL")
                {
                    // Each column uses the checker value when it is not null, and the type default
                    // otherwise. A checker value of 0 or an empty string is not null, so it still
                    // overrides the default.
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.g3DAngle is null) THEN DBFGC.g3DAngle ELSE DBDFD.g3DAngle END AS g3DAngle                                                                                 ");
                    // The branch is chosen by the upper-case form, so 'all', 'All' and 'ALL' all
                    // arrive here. It adds 88 CASE columns after the three base ones, 91 columns
                    // in all: the graph set, five image columns, 25 table columns, and then the
                    // text columns, with iImageType placed between txtText and txtFontName.
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.g3DRoatation is null) THEN DBFGC.g3DRoatation ELSE DBDFD.g3DRoatation END AS g3DRoatation                                                                 ");
                    // Each CASE line gives the same value that COALESCE over the checker column
                    // and the default column would give. That is the first of the two that is not
                    // null, or null when both are null.
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gAppendCurrency is null) THEN DBFGC.gAppendCurrency ELSE DBDFD.gAppendCurrency END AS gAppendCurrency                                                     ");
                    // Under 'ALL' every returned bookmark gets these graph columns, whatever its
                    // own type. For a bookmark whose stored type is IMAGE, the fallback values
                    // here come from the IMAGE default row, because the default join uses the
                    // bookmark's stored type and not the branch chosen.
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gCombinationalChangedType is null) THEN DBFGC.gCombinationalChangedType ELSE DBDFD.gCombinationalChangedType END AS gCombinationalChangedType             ");
                    // If a bookmark's type has no row in the default table, the LEFT OUTER JOIN
                    // still keeps the bookmark and every DBDFD column is null. A null checker
                    // value then stays null in the result.
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gCombinationalColIndex is null) THEN DBFGC.gCombinationalColIndex ELSE DBDFD.gCombinationalColIndex END AS gCombinationalColIndex                         ");
                    // The later Active_YN condition keeps only rows that found a checker row, so
                    // the fallback to the default works column by column and never replaces a
                    // whole row.
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gExplodedPoints is null) THEN DBFGC.gExplodedPoints ELSE DBDFD.gExplodedPoints END AS gExplodedPoints                                                     ");
                    // Each alias repeats the source column name with its spelling as it stands, so
                    // this value is read from the result under exactly 'gGhraphTitle'.
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gGhraphTitle is null) THEN DBFGC.gGhraphTitle ELSE DBDFD.gGhraphTitle END AS gGhraphTitle                                                                 ");
                    // gGradiantStyle1 and gGradiantStyle2 are separate expressions. A null in one
                    // falls back to the default for that one only, while the other can still come
                    // from the checker row.
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gGradiantStyle1 is null) THEN DBFGC.gGradiantStyle1 ELSE DBDFD.gGradiantStyle1 END AS gGradiantStyle1                                                     ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gGradiantStyle2 is null) THEN DBFGC.gGradiantStyle2 ELSE DBDFD.gGradiantStyle2 END AS gGradiantStyle2                                                     ");
                    // These column names are spelled 'Gradinat', while the two style columns above
                    // are spelled 'Gradiant'. The aliases keep both spellings, so code that reads
                    // the result must match each one exactly.
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gGradinatStyle1HexColorCode1 is null) THEN DBFGC.gGradinatStyle1HexColorCode1 ELSE DBDFD.gGradinatStyle1HexColorCode1 END AS gGradinatStyle1HexColorCode1 ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gGradinatStyle1HexColorCode2 is null) THEN DBFGC.gGradinatStyle1HexColorCode2 ELSE DBDFD.gGradinatStyle1HexColorCode2 END AS gGradinatStyle1HexColorCode2 ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gGradinatStyle2HexColorCode1 is null) THEN DBFGC.gGradinatStyle2HexColorCode1 ELSE DBDFD.gGradinatStyle2HexColorCode1 END AS gGradinatStyle2HexColorCode1 ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gGradinatStyle2HexColorCode2 is null) THEN DBFGC.gGradinatStyle2HexColorCode2 ELSE DBDFD.gGradinatStyle2HexColorCode2 END AS gGradinatStyle2HexColorCode2 ");
                    // A row can mix sources. If the checker row has gGradinatStyleHexColorCode1
                    // set and gGradinatStyleHexColorCode2 null, the first value comes from the
                    // checker row and the second from the default row for the bookmark's type.
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gGradinatStyleHexColorCode1 is null) THEN DBFGC.gGradinatStyleHexColorCode1 ELSE DBDFD.gGradinatStyleHexColorCode1 END AS gGradinatStyleHexColorCode1     ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gGradinatStyleHexColorCode2 is null) THEN DBFGC.gGradinatStyleHexColorCode2 ELSE DBDFD.gGradinatStyleHexColorCode2 END AS gGradinatStyleHexColorCode2     ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gGraphPaletteColor is null) THEN DBFGC.gGraphPaletteColor ELSE DBDFD.gGraphPaletteColor END AS gGraphPaletteColor                                         ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gGraphType is null) THEN DBFGC.gGraphType ELSE DBDFD.gGraphType END AS gGraphType                                                                         ");
                    // Worked example: a checker gHeight of null with a default of 300 gives 300. A
                    // checker gHeight of 450 gives 450, and the default value is not read.
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gHeight is null) THEN DBFGC.gHeight ELSE DBDFD.gHeight END AS gHeight                                                                                     ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gIs3D is null) THEN DBFGC.gIs3D ELSE DBDFD.gIs3D END AS gIs3D                                                                                             ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gIsAppendCurrencyToLabel is null) THEN DBFGC.gIsAppendCurrencyToLabel ELSE DBDFD.gIsAppendCurrencyToLabel END AS gIsAppendCurrencyToLabel                 ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gIsAxixStartingFromOrigin is null) THEN DBFGC.gIsAxixStartingFromOrigin ELSE DBDFD.gIsAxixStartingFromOrigin END AS gIsAxixStartingFromOrigin             ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gIsCombinational is null) THEN DBFGC.gIsCombinational ELSE DBDFD.gIsCombinational END AS gIsCombinational                                                 ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gIsExploded is null) THEN DBFGC.gIsExploded ELSE DBDFD.gIsExploded END AS gIsExploded                                                                     ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gIsGradiant is null) THEN DBFGC.gIsGradiant ELSE DBDFD.gIsGradiant END AS gIsGradiant                                                                     ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gIsLegend is null) THEN DBFGC.gIsLegend ELSE DBDFD.gIsLegend END AS gIsLegend                                                                             ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gIsSeriesValueShownAsLable is null) THEN DBFGC.gIsSeriesValueShownAsLable ELSE DBDFD.gIsSeriesValueShownAsLable END AS gIsSeriesValueShownAsLable         ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gIsVisbleGhraphTitle is null) THEN DBFGC.gIsVisbleGhraphTitle ELSE DBDFD.gIsVisbleGhraphTitle END AS gIsVisbleGhraphTitle                                 ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gIsXAxisIntervalAuto is null) THEN DBFGC.gIsXAxisIntervalAuto ELSE DBDFD.gIsXAxisIntervalAuto END AS gIsXAxisIntervalAuto                                 ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gIsXAxisMajorGridEnabled is null) THEN DBFGC.gIsXAxisMajorGridEnabled ELSE DBDFD.gIsXAxisMajorGridEnabled END AS gIsXAxisMajorGridEnabled                 ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gIsXAxisMajorTickMaekEnabled is null) THEN DBFGC.gIsXAxisMajorTickMaekEnabled ELSE DBDFD.gIsXAxisMajorTickMaekEnabled END AS gIsXAxisMajorTickMaekEnabled ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gIsYAxisIntervalAuto is null) THEN DBFGC.gIsYAxisIntervalAuto ELSE DBDFD.gIsYAxisIntervalAuto END AS gIsYAxisIntervalAuto                                 ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gIsYAxisMajorGridEnabled is null) THEN DBFGC.gIsYAxisMajorGridEnabled ELSE DBDFD.gIsYAxisMajorGridEnabled END AS gIsYAxisMajorGridEnabled                 ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gIsYAxisMajorTickMaekEnabled is null) THEN DBFGC.gIsYAxisMajorTickMaekEnabled ELSE DBDFD.gIsYAxisMajorTickMaekEnabled END AS gIsYAxisMajorTickMaekEnabled ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gLegendPosition is null) THEN DBFGC.gLegendPosition ELSE DBDFD.gLegendPosition END AS gLegendPosition                                                     ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gLegendStringAlignment is null) THEN DBFGC.gLegendStringAlignment ELSE DBDFD.gLegendStringAlignment END AS gLegendStringAlignment                         ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gMarkerBorderWidth is null) THEN DBFGC.gMarkerBorderWidth ELSE DBDFD.gMarkerBorderWidth END AS gMarkerBorderWidth                                         ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gMarkerStep is null) THEN DBFGC.gMarkerStep ELSE DBDFD.gMarkerStep END AS gMarkerStep                                                                     ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gMarkerStyle is null) THEN DBFGC.gMarkerStyle ELSE DBDFD.gMarkerStyle END AS gMarkerStyle                                                                 ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gPieDntRadious is null) THEN DBFGC.gPieDntRadious ELSE DBDFD.gPieDntRadious END AS gPieDntRadious                                                         ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gSeriesDrawingStyle is null) THEN DBFGC.gSeriesDrawingStyle ELSE DBDFD.gSeriesDrawingStyle END AS gSeriesDrawingStyle                                     ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gSeriesDrawingStyleControl is null) THEN DBFGC.gSeriesDrawingStyleControl ELSE DBDFD.gSeriesDrawingStyleControl END AS gSeriesDrawingStyleControl         ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gSeriesLableStyle is null) THEN DBFGC.gSeriesLableStyle ELSE DBDFD.gSeriesLableStyle END AS gSeriesLableStyle                                             ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gSeriesLableStyleControl is null) THEN DBFGC.gSeriesLableStyleControl ELSE DBDFD.gSeriesLableStyleControl END AS gSeriesLableStyleControl                 ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gWidth is null) THEN DBFGC.gWidth ELSE DBDFD.gWidth END AS gWidth                                                                                         ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gXasisLableFormat is null) THEN DBFGC.gXasisLableFormat ELSE DBDFD.gXasisLableFormat END AS gXasisLableFormat                                             ");
                    // The interval mode and interval value for each axis are separate CASE
                    // expressions, so a checker row can supply the mode while the value still
                    // comes from the default row.
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gXAxisIntervalMode is null) THEN DBFGC.gXAxisIntervalMode ELSE DBDFD.gXAxisIntervalMode END AS gXAxisIntervalMode                                         ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gXAxisIntervalValue is null) THEN DBFGC.gXAxisIntervalValue ELSE DBDFD.gXAxisIntervalValue END AS gXAxisIntervalValue                                     ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gXAxisLable is null) THEN DBFGC.gXAxisLable ELSE DBDFD.gXAxisLable END AS gXAxisLable                                                                     ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gYasisLableFormat is null) THEN DBFGC.gYasisLableFormat ELSE DBDFD.gYasisLableFormat END AS gYasisLableFormat                                             ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gYAxisIntervalMode is null) THEN DBFGC.gYAxisIntervalMode ELSE DBDFD.gYAxisIntervalMode END AS gYAxisIntervalMode                                         ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gYAxisIntervalValue is null) THEN DBFGC.gYAxisIntervalValue ELSE DBDFD.gYAxisIntervalValue END AS gYAxisIntervalValue                                     ");
                    // gYAxisLable closes the 52 graph columns of this branch. The GRAPH branch
                    // lists the same 52 in the same order and then adds two more.
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gYAxisLable is null) THEN DBFGC.gYAxisLable ELSE DBDFD.gYAxisLable END AS gYAxisLable                                                                     ");
                    // These five image columns are also returned by the IMAGE branch. iImageType
                    // is not in this group, though: it sits after txtText, so column positions
                    // differ between the two result shapes.
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.iExtension is null) THEN DBFGC.iExtension ELSE DBDFD.iExtension END AS iExtension                                                                         ");
                    // The alias keeps the spelling 'iHeght', and callers read it by that name in
                    // both the 'ALL' and IMAGE results.
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.iHeght is null) THEN DBFGC.iHeght ELSE DBDFD.iHeght END AS iHeght                                                                                         ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.iPath is null) THEN DBFGC.iPath ELSE DBDFD.iPath END AS iPath                                                                                             ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.iType is null) THEN DBFGC.iType ELSE DBDFD.iType END AS iType                                                                                             ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.iWidth is null) THEN DBFGC.iWidth ELSE DBDFD.iWidth END AS iWidth                                                                                         ");
                    // The 25 table columns start here and end at tTableBorderStyle. The seven
                    // columns from tTableWidth onward that the TABLE branch adds are not in this
                    // set.
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.tAlternetColumnGroup is null) THEN DBFGC.tAlternetColumnGroup ELSE DBDFD.tAlternetColumnGroup END AS tAlternetColumnGroup                                 ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.tColumnAlignment is null) THEN DBFGC.tColumnAlignment ELSE DBDFD.tColumnAlignment END AS tColumnAlignment                                                 ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.tColumnHeaderBackColor is null) THEN DBFGC.tColumnHeaderBackColor ELSE DBDFD.tColumnHeaderBackColor END AS tColumnHeaderBackColor                         ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.tColumnHeaderForeColor is null) THEN DBFGC.tColumnHeaderForeColor ELSE DBDFD.tColumnHeaderForeColor END AS tColumnHeaderForeColor                         ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.tColumnWidth is null) THEN DBFGC.tColumnWidth ELSE DBDFD.tColumnWidth END AS tColumnWidth                                                                 ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.tFontSize is null) THEN DBFGC.tFontSize ELSE DBDFD.tFontSize END AS tFontSize                                                                             ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.tFontStyle is null) THEN DBFGC.tFontStyle ELSE DBDFD.tFontStyle END AS tFontStyle                                                                         ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.tFontType is null) THEN DBFGC.tFontType ELSE DBDFD.tFontType END AS tFontType                                                                             ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.tFontVariant is null) THEN DBFGC.tFontVariant ELSE DBDFD.tFontVariant END AS tFontVariant                                                                 ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.tFontWeight is null) THEN DBFGC.tFontWeight ELSE DBDFD.tFontWeight END AS tFontWeight                                                                     ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.tIsColumnHeaderVisible is null) THEN DBFGC.tIsColumnHeaderVisible ELSE DBDFD.tIsColumnHeaderVisible END AS tIsColumnHeaderVisible                         ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.tIsRoundedCorner is null) THEN DBFGC.tIsRoundedCorner ELSE DBDFD.tIsRoundedCorner END AS tIsRoundedCorner                                                 ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.tIsTableBorderVisible is null) THEN DBFGC.tIsTableBorderVisible ELSE DBDFD.tIsTableBorderVisible END AS tIsTableBorderVisible                             ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.tIsTableRowColorAlternet is null) THEN DBFGC.tIsTableRowColorAlternet ELSE DBDFD.tIsTableRowColorAlternet END AS tIsTableRowColorAlternet                 ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.tRoundedCornerRadious is null) THEN DBFGC.tRoundedCornerRadious ELSE DBDFD.tRoundedCornerRadious END AS tRoundedCornerRadious                             ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.tRowAlternetBackColor1 is null) THEN DBFGC.tRowAlternetBackColor1 ELSE DBDFD.tRowAlternetBackColor1 END AS tRowAlternetBackColor1                         ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.tRowAlternetBackColor2 is null) THEN DBFGC.tRowAlternetBackColor2 ELSE DBDFD.tRowAlternetBackColor2 END AS tRowAlternetBackColor2                         ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.tRowAlternetForeColor1 is null) THEN DBFGC.tRowAlternetForeColor1 ELSE DBDFD.tRowAlternetForeColor1 END AS tRowAlternetForeColor1                         ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.tRowAlternetForeColor2 is null) THEN DBFGC.tRowAlternetForeColor2 ELSE DBDFD.tRowAlternetForeColor2 END AS tRowAlternetForeColor2                         ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.tRowBackColor is null) THEN DBFGC.tRowBackColor ELSE DBDFD.tRowBackColor END AS tRowBackColor                                                             ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.tRowForeColor is null) THEN DBFGC.tRowForeColor ELSE DBDFD.tRowForeColor END AS tRowForeColor                                                             ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.tTableBorderColor is null) THEN DBFGC.tTableBorderColor ELSE DBDFD.tTableBorderColor END AS tTableBorderColor                                             ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.tTableBorderOutlineStyle is null) THEN DBFGC.tTableBorderOutlineStyle ELSE DBDFD.tTableBorderOutlineStyle END AS tTableBorderOutlineStyle                 ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.tTableBorderSize is null) THEN DBFGC.tTableBorderSize ELSE DBDFD.tTableBorderSize END AS tTableBorderSize                                                 ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.tTableBorderStyle is null) THEN DBFGC.tTableBorderStyle ELSE DBDFD.tTableBorderStyle END AS tTableBorderStyle                                             ");
                    // txtText is the first text column, but it comes after the whole table set,
                    // and iImageType follows it directly.
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.txtText is null) THEN DBFGC.txtText ELSE DBDFD.txtText END AS txtText                                                                                     ");
                    // Because iImageType sits here, a reader that walks this result by position
                    // meets graph, image, table, text, image and then text columns again.
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.iImageType is null) THEN DBFGC.iImageType ELSE DBDFD.iImageType END AS iImageType                                                                         ");
                    // From here the text columns write 'Not' and 'NULL' in mixed case. SQL
                    // keywords are not case-sensitive, so these lines behave the same as the
                    // lower-case ones above.
                    SqlQuery.AppendLine(" 	,CASE WHEN Not(DBFGC.txtFontName is NULL) THEN DBFGC.txtFontName ELSE DBDFD.txtFontName END AS txtFontName  ");
                    SqlQuery.AppendLine(" 	,CASE WHEN Not(DBFGC.txtFontSize is NULL) THEN DBFGC.txtFontSize ELSE DBDFD.txtFontSize END AS txtFontSize  ");
                    // txtParagraghLineSpacing is the last column here that can fall back to the
                    // default table. The flag after it falls back to a constant instead.
                    SqlQuery.AppendLine(" 	,CASE WHEN Not(DBFGC.txtParagraghLineSpacing is NULL) THEN DBFGC.txtParagraghLineSpacing ELSE DBDFD.txtParagraghLineSpacing END AS txtParagraghLineSpacing  ");
                    // This flag has no default column. When the checker value is null it becomes
                    // 0.
                    SqlQuery.AppendLine(" 	,CASE WHEN Not(DBFGC.txtUseBookmarkBuilderFormatting is NULL) THEN DBFGC.txtUseBookmarkBuilderFormatting ELSE 0 END AS txtUseBookmarkBuilderFormatting  ");
                }
                else if (bookMarkType.ToUpper() == "GRAPH")
                {
                    // The graph set is the same as the graph part of "ALL", plus the two axis
                    // value-type columns.
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.g3DAngle is null) THEN DBFGC.g3DAngle ELSE DBDFD.g3DAngle END AS g3DAngle                                                                                 ");
                    // The graph branch returns 57 columns: the three base columns, the same 52
                    // graph columns in the same order as under 'ALL', and the two value-type
                    // columns at the end.
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.g3DRoatation is null) THEN DBFGC.g3DRoatation ELSE DBDFD.g3DRoatation END AS g3DRoatation                                                                 ");
                    // No image, table or text column is selected in this branch, so a GRAPH result
                    // has none of those column names even for bookmarks of other types.
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gAppendCurrency is null) THEN DBFGC.gAppendCurrency ELSE DBDFD.gAppendCurrency END AS gAppendCurrency                                                     ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gCombinationalChangedType is null) THEN DBFGC.gCombinationalChangedType ELSE DBDFD.gCombinationalChangedType END AS gCombinationalChangedType             ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gCombinationalColIndex is null) THEN DBFGC.gCombinationalColIndex ELSE DBDFD.gCombinationalColIndex END AS gCombinationalColIndex                         ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gExplodedPoints is null) THEN DBFGC.gExplodedPoints ELSE DBDFD.gExplodedPoints END AS gExplodedPoints                                                     ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gGhraphTitle is null) THEN DBFGC.gGhraphTitle ELSE DBDFD.gGhraphTitle END AS gGhraphTitle                                                                 ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gGradiantStyle1 is null) THEN DBFGC.gGradiantStyle1 ELSE DBDFD.gGradiantStyle1 END AS gGradiantStyle1                                                     ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gGradiantStyle2 is null) THEN DBFGC.gGradiantStyle2 ELSE DBDFD.gGradiantStyle2 END AS gGradiantStyle2                                                     ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gGradinatStyle1HexColorCode1 is null) THEN DBFGC.gGradinatStyle1HexColorCode1 ELSE DBDFD.gGradinatStyle1HexColorCode1 END AS gGradinatStyle1HexColorCode1 ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gGradinatStyle1HexColorCode2 is null) THEN DBFGC.gGradinatStyle1HexColorCode2 ELSE DBDFD.gGradinatStyle1HexColorCode2 END AS gGradinatStyle1HexColorCode2 ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gGradinatStyle2HexColorCode1 is null) THEN DBFGC.gGradinatStyle2HexColorCode1 ELSE DBDFD.gGradinatStyle2HexColorCode1 END AS gGradinatStyle2HexColorCode1 ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gGradinatStyle2HexColorCode2 is null) THEN DBFGC.gGradinatStyle2HexColorCode2 ELSE DBDFD.gGradinatStyle2HexColorCode2 END AS gGradinatStyle2HexColorCode2 ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gGradinatStyleHexColorCode1 is null) THEN DBFGC.gGradinatStyleHexColorCode1 ELSE DBDFD.gGradinatStyleHexColorCode1 END AS gGradinatStyleHexColorCode1     ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gGradinatStyleHexColorCode2 is null) THEN DBFGC.gGradinatStyleHexColorCode2 ELSE DBDFD.gGradinatStyleHexColorCode2 END AS gGradinatStyleHexColorCode2     ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gGraphPaletteColor is null) THEN DBFGC.gGraphPaletteColor ELSE DBDFD.gGraphPaletteColor END AS gGraphPaletteColor                                         ");
                    // gGraphType keeps the same position among the graph columns as it has under
                    // 'ALL', so the graph part of both result shapes lines up column for column.
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gGraphType is null) THEN DBFGC.gGraphType ELSE DBDFD.gGraphType END AS gGraphType                                                                         ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gHeight is null) THEN DBFGC.gHeight ELSE DBDFD.gHeight END AS gHeight                                                                                     ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gIs3D is null) THEN DBFGC.gIs3D ELSE DBDFD.gIs3D END AS gIs3D                                                                                             ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gIsAppendCurrencyToLabel is null) THEN DBFGC.gIsAppendCurrencyToLabel ELSE DBDFD.gIsAppendCurrencyToLabel END AS gIsAppendCurrencyToLabel                 ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gIsAxixStartingFromOrigin is null) THEN DBFGC.gIsAxixStartingFromOrigin ELSE DBDFD.gIsAxixStartingFromOrigin END AS gIsAxixStartingFromOrigin             ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gIsCombinational is null) THEN DBFGC.gIsCombinational ELSE DBDFD.gIsCombinational END AS gIsCombinational                                                 ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gIsExploded is null) THEN DBFGC.gIsExploded ELSE DBDFD.gIsExploded END AS gIsExploded                                                                     ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gIsGradiant is null) THEN DBFGC.gIsGradiant ELSE DBDFD.gIsGradiant END AS gIsGradiant                                                                     ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gIsLegend is null) THEN DBFGC.gIsLegend ELSE DBDFD.gIsLegend END AS gIsLegend                                                                             ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gIsSeriesValueShownAsLable is null) THEN DBFGC.gIsSeriesValueShownAsLable ELSE DBDFD.gIsSeriesValueShownAsLable END AS gIsSeriesValueShownAsLable         ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gIsVisbleGhraphTitle is null) THEN DBFGC.gIsVisbleGhraphTitle ELSE DBDFD.gIsVisbleGhraphTitle END AS gIsVisbleGhraphTitle                                 ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gIsXAxisIntervalAuto is null) THEN DBFGC.gIsXAxisIntervalAuto ELSE DBDFD.gIsXAxisIntervalAuto END AS gIsXAxisIntervalAuto                                 ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gIsXAxisMajorGridEnabled is null) THEN DBFGC.gIsXAxisMajorGridEnabled ELSE DBDFD.gIsXAxisMajorGridEnabled END AS gIsXAxisMajorGridEnabled                 ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gIsXAxisMajorTickMaekEnabled is null) THEN DBFGC.gIsXAxisMajorTickMaekEnabled ELSE DBDFD.gIsXAxisMajorTickMaekEnabled END AS gIsXAxisMajorTickMaekEnabled ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gIsYAxisIntervalAuto is null) THEN DBFGC.gIsYAxisIntervalAuto ELSE DBDFD.gIsYAxisIntervalAuto END AS gIsYAxisIntervalAuto                                 ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gIsYAxisMajorGridEnabled is null) THEN DBFGC.gIsYAxisMajorGridEnabled ELSE DBDFD.gIsYAxisMajorGridEnabled END AS gIsYAxisMajorGridEnabled                 ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gIsYAxisMajorTickMaekEnabled is null) THEN DBFGC.gIsYAxisMajorTickMaekEnabled ELSE DBDFD.gIsYAxisMajorTickMaekEnabled END AS gIsYAxisMajorTickMaekEnabled ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gLegendPosition is null) THEN DBFGC.gLegendPosition ELSE DBDFD.gLegendPosition END AS gLegendPosition                                                     ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gLegendStringAlignment is null) THEN DBFGC.gLegendStringAlignment ELSE DBDFD.gLegendStringAlignment END AS gLegendStringAlignment                         ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gMarkerBorderWidth is null) THEN DBFGC.gMarkerBorderWidth ELSE DBDFD.gMarkerBorderWidth END AS gMarkerBorderWidth                                         ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gMarkerStep is null) THEN DBFGC.gMarkerStep ELSE DBDFD.gMarkerStep END AS gMarkerStep                                                                     ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gMarkerStyle is null) THEN DBFGC.gMarkerStyle ELSE DBDFD.gMarkerStyle END AS gMarkerStyle                                                                 ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gPieDntRadious is null) THEN DBFGC.gPieDntRadious ELSE DBDFD.gPieDntRadious END AS gPieDntRadious                                                         ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gSeriesDrawingStyle is null) THEN DBFGC.gSeriesDrawingStyle ELSE DBDFD.gSeriesDrawingStyle END AS gSeriesDrawingStyle                                     ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gSeriesDrawingStyleControl is null) THEN DBFGC.gSeriesDrawingStyleControl ELSE DBDFD.gSeriesDrawingStyleControl END AS gSeriesDrawingStyleControl         ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gSeriesLableStyle is null) THEN DBFGC.gSeriesLableStyle ELSE DBDFD.gSeriesLableStyle END AS gSeriesLableStyle                                             ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gSeriesLableStyleControl is null) THEN DBFGC.gSeriesLableStyleControl ELSE DBDFD.gSeriesLableStyleControl END AS gSeriesLableStyleControl                 ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gWidth is null) THEN DBFGC.gWidth ELSE DBDFD.gWidth END AS gWidth                                                                                         ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gXasisLableFormat is null) THEN DBFGC.gXasisLableFormat ELSE DBDFD.gXasisLableFormat END AS gXasisLableFormat                                             ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gXAxisIntervalMode is null) THEN DBFGC.gXAxisIntervalMode ELSE DBDFD.gXAxisIntervalMode END AS gXAxisIntervalMode                                         ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gXAxisIntervalValue is null) THEN DBFGC.gXAxisIntervalValue ELSE DBDFD.gXAxisIntervalValue END AS gXAxisIntervalValue                                     ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gXAxisLable is null) THEN DBFGC.gXAxisLable ELSE DBDFD.gXAxisLable END AS gXAxisLable                                                                     ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gYasisLableFormat is null) THEN DBFGC.gYasisLableFormat ELSE DBDFD.gYasisLableFormat END AS gYasisLableFormat                                             ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gYAxisIntervalMode is null) THEN DBFGC.gYAxisIntervalMode ELSE DBDFD.gYAxisIntervalMode END AS gYAxisIntervalMode                                         ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gYAxisIntervalValue is null) THEN DBFGC.gYAxisIntervalValue ELSE DBDFD.gYAxisIntervalValue END AS gYAxisIntervalValue                                     ");
                    // gYAxisLable ends the list shared with 'ALL'. The two lines after it are
                    // selected only in this branch.
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.gYAxisLable is null) THEN DBFGC.gYAxisLable ELSE DBDFD.gYAxisLable END AS gYAxisLable                                                                     ");
                    // The alias is spelled with a capital A ("gXAsisValueType"), unlike the source
                    // column. Readers must use the alias.
                    SqlQuery.AppendLine("    ,Case When not(DBFGC.gXasisValueType is null) then DBFGC.gXasisValueType Else DBDFD.gXasisValueType End As gXAsisValueType");
                    // Like the X alias, this one is 'gYAsisValueType' with a capital A while the
                    // source columns are gYasisValueType. A lookup under the source name finds no
                    // column in the result.
                    SqlQuery.AppendLine("    ,Case When not(DBFGC.gYasisValueType is null) then DBFGC.gYasisValueType Else DBDFD.gYasisValueType End As gYAsisValueType");
                }
                else if (bookMarkType.ToUpper() == "IMAGE")
                {
                    // The image set matches the image columns of "ALL".
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.iExtension is null) THEN DBFGC.iExtension ELSE DBDFD.iExtension END AS iExtension                                                                         ");
                    // An IMAGE result has nine columns: the three base columns and these six.
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.iHeght is null) THEN DBFGC.iHeght ELSE DBDFD.iHeght END AS iHeght                                                                                         ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.iPath is null) THEN DBFGC.iPath ELSE DBDFD.iPath END AS iPath                                                                                             ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.iType is null) THEN DBFGC.iType ELSE DBDFD.iType END AS iType                                                                                             ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.iWidth is null) THEN DBFGC.iWidth ELSE DBDFD.iWidth END AS iWidth                                                                                         ");
                    // Here iImageType comes right after iWidth. Under 'ALL' it comes after txtText
                    // instead.
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.iImageType is null) THEN DBFGC.iImageType ELSE DBDFD.iImageType END AS iImageType                                                                         ");
                }
                else if (bookMarkType.ToUpper() == "TABLE")
                {
                    // The table set adds width and column-header font and decoration columns that
                    // "ALL" does not return.
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.tAlternetColumnGroup is null) THEN DBFGC.tAlternetColumnGroup ELSE DBDFD.tAlternetColumnGroup END AS tAlternetColumnGroup                                 ");
                    // The first 25 CASE columns of this branch repeat the table set of 'ALL' in
                    // the same order, so those positions line up between the two shapes.
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.tColumnAlignment is null) THEN DBFGC.tColumnAlignment ELSE DBDFD.tColumnAlignment END AS tColumnAlignment                                                 ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.tColumnHeaderBackColor is null) THEN DBFGC.tColumnHeaderBackColor ELSE DBDFD.tColumnHeaderBackColor END AS tColumnHeaderBackColor                         ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.tColumnHeaderForeColor is null) THEN DBFGC.tColumnHeaderForeColor ELSE DBDFD.tColumnHeaderForeColor END AS tColumnHeaderForeColor                         ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.tColumnWidth is null) THEN DBFGC.tColumnWidth ELSE DBDFD.tColumnWidth END AS tColumnWidth                                                                 ");
                    // tFontSize here and tColumnHeaderFontSize further down are separate columns,
                    // each with its own fallback. The second one is selected only under 'TABLE'.
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.tFontSize is null) THEN DBFGC.tFontSize ELSE DBDFD.tFontSize END AS tFontSize                                                                             ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.tFontStyle is null) THEN DBFGC.tFontStyle ELSE DBDFD.tFontStyle END AS tFontStyle                                                                         ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.tFontType is null) THEN DBFGC.tFontType ELSE DBDFD.tFontType END AS tFontType                                                                             ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.tFontVariant is null) THEN DBFGC.tFontVariant ELSE DBDFD.tFontVariant END AS tFontVariant                                                                 ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.tFontWeight is null) THEN DBFGC.tFontWeight ELSE DBDFD.tFontWeight END AS tFontWeight                                                                     ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.tIsColumnHeaderVisible is null) THEN DBFGC.tIsColumnHeaderVisible ELSE DBDFD.tIsColumnHeaderVisible END AS tIsColumnHeaderVisible                         ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.tIsRoundedCorner is null) THEN DBFGC.tIsRoundedCorner ELSE DBDFD.tIsRoundedCorner END AS tIsRoundedCorner                                                 ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.tIsTableBorderVisible is null) THEN DBFGC.tIsTableBorderVisible ELSE DBDFD.tIsTableBorderVisible END AS tIsTableBorderVisible                             ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.tIsTableRowColorAlternet is null) THEN DBFGC.tIsTableRowColorAlternet ELSE DBDFD.tIsTableRowColorAlternet END AS tIsTableRowColorAlternet                 ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.tRoundedCornerRadious is null) THEN DBFGC.tRoundedCornerRadious ELSE DBDFD.tRoundedCornerRadious END AS tRoundedCornerRadious                             ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.tRowAlternetBackColor1 is null) THEN DBFGC.tRowAlternetBackColor1 ELSE DBDFD.tRowAlternetBackColor1 END AS tRowAlternetBackColor1                         ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.tRowAlternetBackColor2 is null) THEN DBFGC.tRowAlternetBackColor2 ELSE DBDFD.tRowAlternetBackColor2 END AS tRowAlternetBackColor2                         ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.tRowAlternetForeColor1 is null) THEN DBFGC.tRowAlternetForeColor1 ELSE DBDFD.tRowAlternetForeColor1 END AS tRowAlternetForeColor1                         ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.tRowAlternetForeColor2 is null) THEN DBFGC.tRowAlternetForeColor2 ELSE DBDFD.tRowAlternetForeColor2 END AS tRowAlternetForeColor2                         ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.tRowBackColor is null) THEN DBFGC.tRowBackColor ELSE DBDFD.tRowBackColor END AS tRowBackColor                                                             ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.tRowForeColor is null) THEN DBFGC.tRowForeColor ELSE DBDFD.tRowForeColor END AS tRowForeColor                                                             ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.tTableBorderColor is null) THEN DBFGC.tTableBorderColor ELSE DBDFD.tTableBorderColor END AS tTableBorderColor                                             ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.tTableBorderOutlineStyle is null) THEN DBFGC.tTableBorderOutlineStyle ELSE DBDFD.tTableBorderOutlineStyle END AS tTableBorderOutlineStyle                 ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.tTableBorderSize is null) THEN DBFGC.tTableBorderSize ELSE DBDFD.tTableBorderSize END AS tTableBorderSize                                                 ");
                    // tTableBorderStyle closes the set shared with 'ALL'. A caller that needs the
                    // columns below must ask for 'TABLE', because 'ALL' never selects them.
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.tTableBorderStyle is null) THEN DBFGC.tTableBorderStyle ELSE DBDFD.tTableBorderStyle END AS tTableBorderStyle                                             ");
                    // From here to the end of the branch, the columns are returned only when the
                    // type is "TABLE".
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.tTableWidth is null) THEN DBFGC.tTableWidth ELSE DBDFD.tTableWidth END AS tTableWidth ");
                    // The header font columns use two spellings as they stand:
                    // tColumnHeaderFontSize and tColumnHeaderFontVariant use 'Header', while the
                    // font type, style and weight columns use 'Headet'. Each alias keeps its own
                    // spelling.
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.tColumnHeaderFontSize is null) THEN DBFGC.tColumnHeaderFontSize ELSE DBDFD.tColumnHeaderFontSize END AS tColumnHeaderFontSize ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.tColumnHeadetFontType is null) THEN DBFGC.tColumnHeadetFontType ELSE DBDFD.tColumnHeadetFontType END AS tColumnHeadetFontType ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.tColumnHeadetFontStyle is null) THEN DBFGC.tColumnHeadetFontStyle ELSE DBDFD.tColumnHeadetFontStyle END AS tColumnHeadetFontStyle ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.tColumnHeadetFontWeight is null) THEN DBFGC.tColumnHeadetFontWeight ELSE DBDFD.tColumnHeadetFontWeight END AS tColumnHeadetFontWeight ");
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.tColumnHeaderFontVariant is null) THEN DBFGC.tColumnHeaderFontVariant ELSE DBDFD.tColumnHeaderFontVariant END AS tColumnHeaderFontVariant ");
                    // tColumnHeaderTextDecoration is the last of the seven TABLE-only columns,
                    // which gives 35 columns in a TABLE result.
                    SqlQuery.AppendLine(" 	,CASE WHEN not(DBFGC.tColumnHeaderTextDecoration is null) THEN DBFGC.tColumnHeaderTextDecoration ELSE DBDFD.tColumnHeaderTextDecoration END AS tColumnHeaderTextDecoration ");
                }
                else if (bookMarkType.ToUpper() == "TEXT")
                {
                    // The text set matches the text columns of "ALL".
                    SqlQuery.AppendLine(" 	,CASE WHEN Not(DBFGC.txtText is NULL) THEN DBFGC.txtText ELSE DBDFD.txtText END AS txtText  ");
                    // A TEXT result has eight columns: the three base columns and these five, with
                    // the builder-formatting flag last.
                    SqlQuery.AppendLine(" 	,CASE WHEN Not(DBFGC.txtFontName is NULL) THEN DBFGC.txtFontName ELSE DBDFD.txtFontName END AS txtFontName  ");
                    SqlQuery.AppendLine(" 	,CASE WHEN Not(DBFGC.txtFontSize is NULL) THEN DBFGC.txtFontSize ELSE DBDFD.txtFontSize END AS txtFontSize  ");
                    // The alias keeps the spelling 'txtParagraghLineSpacing' in both the TEXT and
                    // 'ALL' results.
                    SqlQuery.AppendLine(" 	,CASE WHEN Not(DBFGC.txtParagraghLineSpacing is NULL) THEN DBFGC.txtParagraghLineSpacing ELSE DBDFD.txtParagraghLineSpacing END AS txtParagraghLineSpacing  ");
                    // As in the "ALL" branch, a null checker value for this flag becomes 0 rather
                    // than a value from the default table.
                    SqlQuery.AppendLine(" 	,CASE WHEN Not(DBFGC.txtUseBookmarkBuilderFormatting is NULL) THEN DBFGC.txtUseBookmarkBuilderFormatting ELSE 0 END AS txtUseBookmarkBuilderFormatting  ");
                }

                // The master table drives the rows. If more than one active checker row shares a
                // bookmark id, or the default table holds more than one row for a type, the joins
                // return one row per combination, so the same bookmark can appear more than once.
                SqlQuery.Append(" From DocGenBookmarkMaster DBM ");
                // DB_Com_Methods.WNLC() is placed between the join clauses. Each clause keeps its
                // own leading space, so the parts still stay apart.
                SqlQuery.Append(DB_Com_Methods.WNLC());
                // The checker join compares the master id with DBM_Bookmark_ID in the checker
                // table. Every DBFGC reference in the CASE lines reads from the row matched here.
                SqlQuery.Append(" LEFT OUTER JOIN DocGenBookmarkFormatDetails_Checker DBFGC ");
                // This separator call sits between the checker alias and that join's ON clause,
                // which follows on the next append.
                SqlQuery.Append(DB_Com_Methods.WNLC());
                // The default table is joined on bookmark type, not on id. Every bookmark of a
                // type shares one set of defaults, and each CASE column falls back to it.
                SqlQuery.Append("  ON DBM.Bookmark_ID = DBFGC.DBM_Bookmark_ID LEFT OUTER JOIN DocGenBookmarkDefaultFormatDetails DBDFD ");
                // The same pattern holds for the default-format join: the separator goes between
                // its alias and its ON clause.
                SqlQuery.Append(DB_Com_Methods.WNLC());
                // Worked example: a bookmark of type TEXT whose checker txtFontName is null, with
                // no TEXT row in the default table, returns null for txtFontName.
                SqlQuery.Append("   ON DBM.Bookmark_Type = DBDFD.BFD_Bookmark_Type ");
                // Only the exact strings "" and "ALL" turn off the type filter here. The column
                // branches above compare in upper case, but this check and the @BMType value use
                // bookMarkType as passed.
                if (bookMarkType != "" && bookMarkType != "ALL")
                {
                    // The line break keeps the WHERE keyword away from the end of the join
                    // condition on the line before.
                    SqlQuery.AppendLine("");
                    // Worked example: bookMarkType 'all' selects the 'ALL' columns through
                    // ToUpper. But 'all' is neither "" nor "ALL", so this filter is written with
                    // 'all' as @BMType, and which rows match then depends on how the database
                    // compares the two strings.
                    SqlQuery.Append(" WHERE DBM.Bookmark_Type = @BMType ");
                    // The type is sent as a parameter rather than joined into the SQL text.
                    idp[0] = db.GetINParameter("@BMType", bookMarkType, DbType.String);
                }
                // This opens the WHERE clause with the id filter when no type filter was written:
                // the type is empty or "ALL". The id parameter then takes slot 0 and slot 1 stays
                // null.
                if ((bookMarkType == "" || bookMarkType == "ALL") && bookMarkID != "")
                {
                    // This line break keeps the id WHERE off the end of the join text, in the same
                    // way as for the type filter.
                    SqlQuery.AppendLine("");
                    // Worked example: bookMarkType "" and bookMarkID "BM7" give WHERE
                    // DBM.Bookmark_ID = @BMId with idp[0] holding @BMId and idp[1] left null. The
                    // active condition then continues with AND.
                    SqlQuery.Append(" WHERE DBM.Bookmark_ID  = @BMId ");
                    // This writes the same id filter as the AND form below. Only the keyword and
                    // the parameter slot differ.
                    idp[0] = db.GetINParameter("@BMId", bookMarkID, DbType.String);
                }
                else if (bookMarkID != "")
                {
                    // This branch runs when a type filter has already opened the WHERE clause and
                    // an id is given, so the id condition joins it with AND.
                    SqlQuery.AppendLine("");
                    // Worked example: bookMarkType "TABLE" and bookMarkID "BM7" give WHERE
                    // DBM.Bookmark_Type = @BMType, then AND DBM.Bookmark_ID = @BMId, and then AND
                    // DBFGC.Active_YN = 'Y'.
                    SqlQuery.Append("    AND DBM.Bookmark_ID  = @BMId ");
                    // The id parameter goes in slot 1 because slot 0 already holds @BMType from
                    // the type filter.
                    idp[1] = db.GetINParameter("@BMId", bookMarkID, DbType.String);
                }
                // This ends the filter line so that the active-record condition starts on its own
                // line.
                SqlQuery.AppendLine(" ");
                // The active filter is on the checker table, so a bookmark with no active checker
                // row is dropped from the result, even though the join above it is a LEFT OUTER
                // JOIN. It opens the WHERE clause only when no filter was written before it; in
                // every other case it continues one with AND.
                if ((bookMarkType == "" || bookMarkType == "ALL") && bookMarkID == "")
                    SqlQuery.Append(" WHERE DBFGC.Active_YN  = 'Y' ");
                else
                    SqlQuery.Append("    AND DBFGC.Active_YN  = 'Y' ");
                // The result keeps the column aliases set above. Callers that read by name depend
                // on those aliases and on the chosen type branch.
                RptJoins = db.GetDataTable(SqlQuery.ToString(), idp);
                // The return happens inside try, so the finally block still runs, logging and
                // clearing the locals, before the caller receives the table.
                return RptJoins;
            }
            catch (Exception ex)
            {
                // The log message uses the inner exception when one is present, and the outer
                // exception otherwise.
                OLogger.LogErrorMessage("Error in 'DBGetFormatDetails' " + (ex.InnerException ?? ex).ToString());
                // The thrown exception carries only the text of the original exception, not the
                // original object or its type.
                throw new Exception(ex.ToString());
            }
            finally
            {
                // The finally block runs on success too, so this line is written to the error log
                // on every call.
                OLogger.LogErrorMessage("In the finally block of 'DBGetFormatDetails' ");
                // Setting these to null only clears the local references. The method does not
                // dispose or close anything here.
                db = null;
                // Clearing the builder drops only this method's reference to the SQL text. The
                // returned DataTable is a separate object and is not touched here.
                SqlQuery = null;
            }
        }
    }
}
