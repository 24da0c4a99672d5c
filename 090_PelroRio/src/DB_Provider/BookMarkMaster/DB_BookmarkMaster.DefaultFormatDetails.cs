/*
 * Reads rows from the DocGenBookmarkDefaultFormatDetails table as a DataTable, choosing which
 * columns to select from a bookmark-type string. The method builds the SELECT in a StringBuilder
 * in stages: one column block per recognised type, then the FROM clause, then a parameterised
 * WHERE on BFD_Bookmark_Type when a single type is asked for. The finished text runs through the
 * data-access object returned by FINIQDBAccess(), and that result is handed back to the caller. On
 * failure the error is logged and rethrown as a plain Exception. On every exit, success or
 * failure, the finally block logs a message, drops the data-access reference and clears SqlQuery.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
namespace PelroRio.DB_Provider.BookMarkMaster
{
    using System;
    using System.Data;
    using System.Text;
    using PelroRio.SVCLib.Core.DB;

    internal partial class DB_BookmarkMaster
    {
        /// <summary>
        /// The column blocks are matched on the upper-cased type, so "graph" and "GRAPH" select the
        /// same columns. The WHERE filter, however, receives the value exactly as passed. A null
        /// type fails at the first ToUpper call; that NullReferenceException is caught below,
        /// logged and rethrown as Exception.
        /// </summary>
        internal DataTable DBGetDefaultFormatDetails(string bookMarkType = "")
        {
            // Both locals are declared outside the try so the finally block can reach db after an
            // exception.
            StringBuilder sql = null;
            IFINIQDBAccess db = null;
            try
            {
                // This empty table is replaced by whichever GetDataTable call runs below, so it is
                // what a caller would see only if that assignment were skipped.
                DataTable table = new DataTable();

                sql = new StringBuilder();
                // One data-access object serves the parameter creation and both query paths, so it
                // is obtained before any branching.
                db = FINIQDBAccess();

                // The array has room for the one @BMType parameter. It is filled only in the
                // filtered branch; the unfiltered branch calls the overload without parameters.
                IDbDataParameter[] parameters = new IDbDataParameter[1];
                sql.AppendLine("");
                // The SELECT keyword is emitted for every type except FILE, and it is written
                // before any column block so the columns follow it directly.
                if (bookMarkType.ToUpper() != "FILE")
                {
                    sql.AppendLine(" SELECT                           ");
                }
                // The type tests are plain equality checks against distinct strings, so at most
                // one column block is appended per call.
                if (bookMarkType.ToUpper() == "ALL")

                {

                    // Only the ALL block selects BFD_Bookmark_Type. Without it, rows returned
                    // unfiltered could not be told apart by type.
                    sql.AppendLine(" BFD_Bookmark_Type              , ");
                    // FOR 3D
                    sql.AppendLine(" g3DAngle                       , ");
                    sql.AppendLine(" g3DRoatation                   , ");

                    sql.AppendLine(" gAppendCurrency                , ");
                    sql.AppendLine(" gCombinationalChangedType      , ");
                    sql.AppendLine(" gCombinationalColIndex         , ");

                    // FOR EXPLODED POINT
                    sql.AppendLine(" gExplodedPoints                , ");

                    sql.AppendLine(" gGhraphTitle                   , ");
                    sql.AppendLine(" gGradiantStyle1                , ");
                    sql.AppendLine(" gGradiantStyle2                , ");
                    sql.AppendLine(" gGradinatStyle1HexColorCode1   , ");
                    sql.AppendLine(" gGradinatStyle1HexColorCode2   , ");
                    sql.AppendLine(" gGradinatStyle2HexColorCode1   , ");
                    sql.AppendLine(" gGradinatStyle2HexColorCode2   , ");
                    sql.AppendLine(" gGradinatStyleHexColorCode1    , ");
                    sql.AppendLine(" gGradinatStyleHexColorCode2    , ");

                    sql.AppendLine(" gGraphPaletteColor             , ");
                    sql.AppendLine(" gGraphType                     , ");
                    sql.AppendLine(" gHeight                        , ");
                    sql.AppendLine(" gIs3D                          , ");
                    sql.AppendLine(" gIsAppendCurrencyToLabel       , ");
                    sql.AppendLine(" gIsAxixStartingFromOrigin      , ");
                    sql.AppendLine(" gIsCombinational               , ");
                    sql.AppendLine(" gIsExploded                    , ");
                    sql.AppendLine(" gIsGradiant                    , ");
                    sql.AppendLine(" gIsLegend                      , ");
                    sql.AppendLine(" gIsSeriesValueShownAsLable     , ");
                    sql.AppendLine(" gIsVisbleGhraphTitle           , ");
                    sql.AppendLine(" gIsXAxisIntervalAuto           , ");
                    sql.AppendLine(" gIsXAxisMajorGridEnabled       , ");
                    sql.AppendLine(" gIsXAxisMajorTickMaekEnabled   , ");
                    sql.AppendLine(" gIsYAxisIntervalAuto           , ");
                    sql.AppendLine(" gIsYAxisMajorGridEnabled       , ");
                    sql.AppendLine(" gIsYAxisMajorTickMaekEnabled   , ");
                    sql.AppendLine(" gLegendPosition                , ");
                    sql.AppendLine(" gLegendStringAlignment         , ");
                    sql.AppendLine(" gMarkerBorderWidth             , ");
                    sql.AppendLine(" gMarkerStep                    , ");
                    sql.AppendLine(" gMarkerStyle                   , ");
                    sql.AppendLine(" gPieDntRadious                 , ");
                    sql.AppendLine(" gSeriesDrawingStyle            , ");
                    sql.AppendLine(" gSeriesDrawingStyleControl     , ");
                    sql.AppendLine(" gSeriesLableStyle              , ");
                    sql.AppendLine(" gSeriesLableStyleControl       , ");
                    sql.AppendLine(" gWidth                         , ");
                    sql.AppendLine(" gXasisLableFormat              , ");
                    sql.AppendLine(" gXAxisIntervalMode             , ");
                    sql.AppendLine(" gXAxisIntervalValue            , ");
                    sql.AppendLine(" gXAxisLable                    , ");
                    sql.AppendLine(" gYasisLableFormat              , ");
                    sql.AppendLine(" gYAxisIntervalMode             , ");
                    sql.AppendLine(" gYAxisIntervalValue            , ");
                    sql.AppendLine(" gYAxisLable                    , ");
                    // iData appears only in this ALL block; the IMAGE block below does not select
                    // it.
                    sql.AppendLine(" iData                          , ");
                    sql.AppendLine(" iExtension                     , ");
                    sql.AppendLine(" iHeght                         , ");
                    sql.AppendLine(" iPath                          , ");
                    sql.AppendLine(" iType                          , ");
                    sql.AppendLine(" iWidth                         , ");

                    sql.AppendLine(" tAlternetColumnGroup           , ");
                    sql.AppendLine(" tColumnAlignment               , ");
                    sql.AppendLine(" tColumnHeaderBackColor         , ");
                    sql.AppendLine(" tColumnHeaderForeColor         , ");
                    sql.AppendLine(" tColumnWidth                   , ");
                    sql.AppendLine(" tFontSize                      , ");
                    sql.AppendLine(" tFontStyle                     , ");
                    sql.AppendLine(" tFontType                      , ");
                    sql.AppendLine(" tFontVariant                   , ");
                    sql.AppendLine(" tFontWeight                    , ");
                    sql.AppendLine(" tIsColumnHeaderVisible         , ");
                    sql.AppendLine(" tIsRoundedCorner               , ");
                    sql.AppendLine(" tIsTableBorderVisible          , ");
                    sql.AppendLine(" tIsTableRowColorAlternet       , ");
                    sql.AppendLine(" tRoundedCornerRadious          , ");
                    sql.AppendLine(" tRowAlternetBackColor1         , ");
                    sql.AppendLine(" tRowAlternetBackColor2         , ");
                    sql.AppendLine(" tRowAlternetForeColor1         , ");
                    sql.AppendLine(" tRowAlternetForeColor2         , ");
                    sql.AppendLine(" tRowBackColor                  , ");
                    sql.AppendLine(" tRowForeColor                  , ");
                    sql.AppendLine(" tTableBorderColor              , ");
                    sql.AppendLine(" tTableBorderOutlineStyle       , ");
                    sql.AppendLine(" tTableBorderSize               , ");
                    sql.AppendLine(" tTableBorderStyle              , ");
                    // The tab characters inside these strings are only whitespace to SQL and do
                    // not change the column names.
                    sql.AppendLine(" tTableWidth\t\t\t\t\t , ");
                    sql.AppendLine(" tColumnHeaderFontSize\t\t\t , ");
                    sql.AppendLine(" tColumnHeadetFontType \t\t     , ");
                    sql.AppendLine(" tColumnHeadetFontStyle\t\t     , ");
                    sql.AppendLine(" tColumnHeadetFontWeight    \t , ");
                    sql.AppendLine(" tColumnHeaderFontVariant\t\t , ");
                    sql.AppendLine(" tColumnHeaderTextDecoration\t , ");


                    sql.AppendLine(" txtText\t\t\t\t\t\t , ");
                    sql.AppendLine(" iImageType\t\t\t\t\t\t , ");
                    sql.AppendLine(" txtFontName , ");
                    sql.AppendLine(" txtFontSize , ");
                    sql.AppendLine(" txtParagraghLineSpacing , ");
                    // Every column line ends in a comma except the last one in its block, because
                    // FROM is appended right after. A column added at the end of any block needs
                    // the comma moved onto the previous line.
                    sql.AppendLine(" txtUseBookmarkBuilderFormatting  ");
                }
                // The GRAPH block lists the same g-prefixed columns as the ALL block but leaves
                // out BFD_Bookmark_Type, so the result carries no type column.
                if (bookMarkType.ToUpper() == "GRAPH")
                {
                    // FOR 3D
                    sql.AppendLine(" g3DAngle                       , ");
                    sql.AppendLine(" g3DRoatation                   , ");

                    sql.AppendLine(" gAppendCurrency                , ");
                    sql.AppendLine(" gCombinationalChangedType      , ");
                    sql.AppendLine(" gCombinationalColIndex         , ");

                    // FOR EXPLODED POINT
                    sql.AppendLine(" gExplodedPoints                , ");

                    sql.AppendLine(" gGhraphTitle                   , ");
                    sql.AppendLine(" gGradiantStyle1                , ");
                    sql.AppendLine(" gGradiantStyle2                , ");
                    sql.AppendLine(" gGradinatStyle1HexColorCode1   , ");
                    sql.AppendLine(" gGradinatStyle1HexColorCode2   , ");
                    sql.AppendLine(" gGradinatStyle2HexColorCode1   , ");
                    sql.AppendLine(" gGradinatStyle2HexColorCode2   , ");
                    sql.AppendLine(" gGradinatStyleHexColorCode1    , ");
                    sql.AppendLine(" gGradinatStyleHexColorCode2    , ");

                    sql.AppendLine(" gGraphPaletteColor             , ");
                    sql.AppendLine(" gGraphType                     , ");
                    sql.AppendLine(" gHeight                        , ");
                    sql.AppendLine(" gIs3D                          , ");
                    sql.AppendLine(" gIsAppendCurrencyToLabel       , ");
                    sql.AppendLine(" gIsAxixStartingFromOrigin      , ");
                    sql.AppendLine(" gIsCombinational               , ");
                    sql.AppendLine(" gIsExploded                    , ");
                    sql.AppendLine(" gIsGradiant                    , ");
                    sql.AppendLine(" gIsLegend                      , ");
                    sql.AppendLine(" gIsSeriesValueShownAsLable     , ");
                    sql.AppendLine(" gIsVisbleGhraphTitle           , ");
                    sql.AppendLine(" gIsXAxisIntervalAuto           , ");
                    sql.AppendLine(" gIsXAxisMajorGridEnabled       , ");
                    sql.AppendLine(" gIsXAxisMajorTickMaekEnabled   , ");
                    sql.AppendLine(" gIsYAxisIntervalAuto           , ");
                    sql.AppendLine(" gIsYAxisMajorGridEnabled       , ");
                    sql.AppendLine(" gIsYAxisMajorTickMaekEnabled   , ");
                    sql.AppendLine(" gLegendPosition                , ");
                    sql.AppendLine(" gLegendStringAlignment         , ");
                    sql.AppendLine(" gMarkerBorderWidth             , ");
                    sql.AppendLine(" gMarkerStep                    , ");
                    sql.AppendLine(" gMarkerStyle                   , ");
                    sql.AppendLine(" gPieDntRadious                 , ");
                    sql.AppendLine(" gSeriesDrawingStyle            , ");
                    sql.AppendLine(" gSeriesDrawingStyleControl     , ");
                    sql.AppendLine(" gSeriesLableStyle              , ");
                    sql.AppendLine(" gSeriesLableStyleControl       , ");
                    sql.AppendLine(" gWidth                         , ");
                    sql.AppendLine(" gXasisLableFormat              , ");
                    sql.AppendLine(" gXAxisIntervalMode             , ");
                    sql.AppendLine(" gXAxisIntervalValue            , ");
                    sql.AppendLine(" gXAxisLable                    , ");
                    sql.AppendLine(" gYasisLableFormat              , ");
                    sql.AppendLine(" gYAxisIntervalMode             , ");
                    sql.AppendLine(" gYAxisIntervalValue            , ");
                    // This is the last GRAPH column, so it has no trailing comma.
                    sql.AppendLine(" gYAxisLable                      ");

                }
                // Example: a type of "image" upper-cases to "IMAGE" and selects these six columns.
                // Because "image" is neither "" nor "ALL", the query is then filtered with @BMType
                // set to "image", the original casing.
                if (bookMarkType.ToUpper() == "IMAGE")
                {
                    sql.AppendLine(" iExtension                     , ");
                    sql.AppendLine(" iHeght                         , ");
                    sql.AppendLine(" iPath                          , ");
                    sql.AppendLine(" iType                          , ");
                    sql.AppendLine(" iWidth                         , ");
                    // iImageType closes the IMAGE list, so it carries no comma.
                    sql.AppendLine(" iImageType\t\t\t\t\t\t  ");
                }
                // The TABLE block repeats the t-prefixed columns of the ALL block in the same
                // order, ending at tColumnHeaderTextDecoration.
                if (bookMarkType.ToUpper() == "TABLE")
                {
                    sql.AppendLine(" tAlternetColumnGroup           , ");
                    sql.AppendLine(" tColumnAlignment               , ");
                    sql.AppendLine(" tColumnHeaderBackColor         , ");
                    sql.AppendLine(" tColumnHeaderForeColor         , ");
                    sql.AppendLine(" tColumnWidth                   , ");
                    sql.AppendLine(" tFontSize                      , ");
                    sql.AppendLine(" tFontStyle                     , ");
                    sql.AppendLine(" tFontType                      , ");
                    sql.AppendLine(" tFontVariant                   , ");
                    sql.AppendLine(" tFontWeight                    , ");
                    sql.AppendLine(" tIsColumnHeaderVisible         , ");
                    sql.AppendLine(" tIsRoundedCorner               , ");
                    sql.AppendLine(" tIsTableBorderVisible          , ");
                    sql.AppendLine(" tIsTableRowColorAlternet       , ");
                    sql.AppendLine(" tRoundedCornerRadious          , ");
                    sql.AppendLine(" tRowAlternetBackColor1         , ");
                    sql.AppendLine(" tRowAlternetBackColor2         , ");
                    sql.AppendLine(" tRowAlternetForeColor1         , ");
                    sql.AppendLine(" tRowAlternetForeColor2         , ");
                    sql.AppendLine(" tRowBackColor                  , ");
                    sql.AppendLine(" tRowForeColor                  , ");
                    sql.AppendLine(" tTableBorderColor              , ");
                    sql.AppendLine(" tTableBorderOutlineStyle       , ");
                    sql.AppendLine(" tTableBorderSize               , ");
                    sql.AppendLine(" tTableBorderStyle               , ");
                    sql.AppendLine(" tTableWidth\t\t\t\t\t , ");
                    sql.AppendLine(" tColumnHeaderFontSize\t\t\t , ");
                    sql.AppendLine(" tColumnHeadetFontType \t\t     , ");
                    sql.AppendLine(" tColumnHeadetFontStyle\t\t     , ");
                    sql.AppendLine(" tColumnHeadetFontWeight    \t , ");
                    sql.AppendLine(" tColumnHeaderFontVariant\t\t , ");
                    // This is the last TABLE column and has no trailing comma before FROM.
                    sql.AppendLine(" tColumnHeaderTextDecoration\t  ");



                }
                // The TEXT block selects the txt columns. txtUseBookmarkBuilderFormatting is the
                // final column here, as it is in the ALL block.
                if (bookMarkType.ToUpper() == "TEXT")
                {
                    sql.AppendLine(" txtText ,");
                    sql.AppendLine(" txtFontName , ");
                    sql.AppendLine(" txtFontSize , ");
                    sql.AppendLine(" txtParagraghLineSpacing , ");
                    sql.AppendLine(" txtUseBookmarkBuilderFormatting  ");
                }

                // Append, not AppendLine, is used here, so the table name stays on one line with
                // whatever follows from DB_Com_Methods.WNLC().
                sql.Append(" From DocGenBookmarkDefaultFormatDetails ");
                // Whatever DB_Com_Methods.WNLC() yields is placed between the table name and any
                // WHERE clause.
                sql.Append(DB_Com_Methods.WNLC());

                // This test uses the raw value, not the upper-cased one. Only "" and the exact
                // string "ALL" take the unfiltered branch. Any other value, including "all", adds
                // a WHERE clause comparing BFD_Bookmark_Type with that value.
                if (bookMarkType != "" && bookMarkType != "ALL")
                {
                    // The blank AppendLine puts WHERE on a new line, after the text appended on
                    // the FROM line.
                    sql.AppendLine("");
                    sql.Append(" WHERE BFD_Bookmark_Type = @BMType ");
                    // The type is bound as a string parameter instead of being concatenated into
                    // the SQL text. It must be added under the same @BMType name that appears in
                    // the WHERE clause.
                    parameters[0] = db.GetINParameter("@BMType", bookMarkType, DbType.String);
                    // The filtered query passes the one-element parameter array, so only rows
                    // whose BFD_Bookmark_Type equals the passed value come back.
                    table = db.GetDataTable(sql.ToString(), parameters);
                }
                else
                {
                    sql.AppendLine("");
                    // With no WHERE clause, every row of the table is returned using the columns
                    // chosen above.
                    table = db.GetDataTable(sql.ToString());
                }

                // The returned table is whatever GetDataTable produced for the branch taken.
                return table;
            }
            catch (Exception ex)
            {
                // The inner exception is logged when one exists; otherwise the caught exception
                // itself is logged.
                OLogger.LogErrorMessage("Error in 'DBGetDefaultFormatDetails' " + (ex.InnerException ?? ex).ToString());
                // The rethrown exception carries the full text of the original as its message. Its
                // type and inner exception are not kept, so callers can only catch it as
                // Exception.
                throw new Exception(ex.ToString());
            }
            finally
            {
                // This message is logged on every call, including successful ones, because it sits
                // in finally.
                OLogger.LogErrorMessage("In the finally block of 'DBGetDefaultFormatDetails' ");
                // Clearing db here drops this method's reference to the data-access object once
                // the query has run or failed.
                db = null;
                // SqlQuery belongs to the class rather than this method and is reset to empty on
                // every exit, whether or not the query succeeded.
                SqlQuery = string.Empty;
            }
        }

    }
}
