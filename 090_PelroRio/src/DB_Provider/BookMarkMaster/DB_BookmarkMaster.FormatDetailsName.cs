/*
 * Builds and runs a one-row query whose columns name the format fields of a bookmark type. Each
 * selected column holds a readable label as its value, and its alias is the short field key.
 * DBGetFormatDetailsName uppercases the requested type and adds three common header columns unless
 * the type is FILE. It then adds at most one block of graph, image, table or text columns, or
 * every block for ALL. The SQL text goes to the connection from FINIQDBAccess, and the DataTable
 * from GetDataTable is returned as is. Failures are logged and rethrown as a plain Exception, and
 * every exit clears the class's SqlQuery member.
 */
namespace PelroRio.DB_Provider.BookMarkMaster
{
    using PelroRio.NDLib.Core;
    using PelroRio.NDLib.Core.Com;
    using PelroRio.SVCLib.Core.DB;
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Text;

    internal partial class DB_BookmarkMaster
    {
        #region methods

        /// <summary>
        ///  This method will get BookMark Names and ID.  are as per the Passed Parameter like Graph, Table,Image,Text .
        /// </summary>
        internal DataTable DBGetFormatDetailsName(string bookMarkType = "")
        {
            // The try covers every step, including the ToUpper calls, so a null bookMarkType
            // raises a NullReferenceException that goes through the catch below like any database
            // error.
            try
            {
                // To query the DB
                DataTable DtRetDTable = new DataTable();
                // Each AppendLine puts one select item on its own line, and the comma at the end
                // of each line separates it from the next item. The query is just these lines
                // joined, with no parameters and no FROM clause, so the database returns a single
                // row of constants.
                StringBuilder selectQry = new StringBuilder();
                // The access object is fetched before the text is built but used only once, for
                // GetDataTable after all the appends.
                IFINIQDBAccess connection = this.FINIQDBAccess();
                // The text starts with a blank line. For FILE, nothing else is appended, because
                // none of the later comparisons match it, so this line break is the whole text
                // passed to GetDataTable.
                selectQry.AppendLine(@"");
                // ToUpper uses the current culture and is called again in each comparison, so
                // "graph", "Graph" and "GRAPH" all choose the same branch. The default empty
                // string is not FILE, so it still gets the three header columns.
                if (bookMarkType.ToUpper() != "FILE")
                {
                    // The SELECT keyword opens here. The spaces inside the quotes belong to the
                    // value, so the Bookmark_Name cell reads as the label followed by trailing
                    // blanks. Callers that compare label text must trim it or allow for the
                    // padding.
                    selectQry.AppendLine(@" SELECT 'BookMark Name                     ' Bookmark_Name                   , ");
                    // The aliases Bookmark_Name, Bookmark_ID and Bookmark_Type become the
                    // DataTable column names, so code that reads these columns by name depends on
                    // these exact spellings.
                    selectQry.AppendLine(@" 	 'BookMark ID                          ' Bookmark_ID                     , ");
                    // This header line ends with a comma, so a complete select list needs one of
                    // the blocks below to follow. Each block leaves out the comma after its last
                    // column so that the list closes correctly.
                    selectQry.AppendLine(@" 	 'BookMark Type                        ' Bookmark_Type                   , ");
                }
                // The five comparisons test different strings (ALL, GRAPH, IMAGE, TABLE, TEXT), so
                // at most one block is appended, and the order of these if statements does not
                // change the result.
                if (bookMarkType.ToUpper() == "ALL")
                {
                    // ALL begins with the same 52 graph columns as the GRAPH block, with identical
                    // labels and aliases. The whitespace inside the quotes on this 3D Angle label
                    // is also part of its value.
                    selectQry.AppendLine(@" 'Graph: 3D Angle						    ' g3DAngle                       , ");
                    selectQry.AppendLine(@" 'Graph: 3D Rotation                        ' g3DRoatation                   , ");
                    selectQry.AppendLine(@" 'Graph: Append Currency                    ' gAppendCurrency                , ");
                    selectQry.AppendLine(@" 'Graph: Combinational Changed Type         ' gCombinationalChangedType      , ");
                    selectQry.AppendLine(@" 'Graph: Combinational Col Index            ' gCombinationalColIndex         , ");
                    selectQry.AppendLine(@" 'Graph: Exploded Points                    ' gExplodedPoints                , ");
                    selectQry.AppendLine(@" 'Graph: Title                              ' gGhraphTitle                   , ");
                    selectQry.AppendLine(@" 'Graph: Gradiant Style1                    ' gGradiantStyle1                , ");
                    selectQry.AppendLine(@" 'Graph: Gradiant Style2                    ' gGradiantStyle2                , ");
                    // The four hex color code columns are paired per gradient style, and the alias
                    // keeps the Gradinat spelling, which readers must match exactly.
                    selectQry.AppendLine(@" 'Graph: Gradiant Style1 Hex Color Code1    ' gGradinatStyle1HexColorCode1   , ");
                    selectQry.AppendLine(@" 'Graph: Gradiant Style1 Hex Color Code2    ' gGradinatStyle1HexColorCode2   , ");
                    selectQry.AppendLine(@" 'Graph: Gradiant Style2 Hex Color Code1    ' gGradinatStyle2HexColorCode1   , ");
                    selectQry.AppendLine(@" 'Graph: Gradiant Style2 Hex Color Code2    ' gGradinatStyle2HexColorCode2   , ");
                    selectQry.AppendLine(@" 'Graph: Gradiant Style Hex Color Code1     ' gGradinatStyleHexColorCode1    , ");
                    selectQry.AppendLine(@" 'Graph: Gradiant Style Hex Color Code2     ' gGradinatStyleHexColorCode2    , ");
                    selectQry.AppendLine(@" 'Graph: Palette Color                      ' gGraphPaletteColor             , ");
                    selectQry.AppendLine(@" 'Graph: Type                               ' gGraphType                     , ");
                    // Height and Width for graphs appear as separate columns, gHeight here and
                    // gWidth further down, not next to each other.
                    selectQry.AppendLine(@" 'Graph: Height                             ' gHeight                        , ");
                    selectQry.AppendLine(@" 'Graph: Is 3D?                             ' gIs3D                          , ");
                    selectQry.AppendLine(@" 'Graph: Append Currency To Label?          ' gIsAppendCurrencyToLabel       , ");
                    selectQry.AppendLine(@" 'Graph: Is Axis Starting From Origin?      ' gIsAxixStartingFromOrigin      , ");
                    selectQry.AppendLine(@" 'Graph: Is Combinational?                  ' gIsCombinational               , ");
                    selectQry.AppendLine(@" 'Graph: Is Exploded?                       ' gIsExploded                    , ");
                    selectQry.AppendLine(@" 'Graph: Is Gradiant?                       ' gIsGradiant                    , ");
                    selectQry.AppendLine(@" 'Graph: Is Legend?                         ' gIsLegend                      , ");
                    selectQry.AppendLine(@" 'Graph: Is Series Value Shown As Label?    ' gIsSeriesValueShownAsLable     , ");
                    selectQry.AppendLine(@" 'Graph: Is Visble Graph Title?             ' gIsVisbleGhraphTitle           , ");
                    selectQry.AppendLine(@" 'Graph: Is XAxis Interval Auto?            ' gIsXAxisIntervalAuto           , ");
                    selectQry.AppendLine(@" 'Graph: Is XAxis Major Grid Enabled?       ' gIsXAxisMajorGridEnabled       , ");
                    selectQry.AppendLine(@" 'Graph: Is XAxis Major Tick Mark Enabled?  ' gIsXAxisMajorTickMaekEnabled   , ");
                    selectQry.AppendLine(@" 'Graph: Is YAxis Interval Auto?            ' gIsYAxisIntervalAuto           , ");
                    selectQry.AppendLine(@" 'Graph: Is YAxis Major Grid Enabled?       ' gIsYAxisMajorGridEnabled       , ");
                    selectQry.AppendLine(@" 'Graph: Is YAxis Major Tick Mark Enabled?  ' gIsYAxisMajorTickMaekEnabled   , ");
                    selectQry.AppendLine(@" 'Graph: Legend Position                    ' gLegendPosition                , ");
                    selectQry.AppendLine(@" 'Graph: Legend String Alignment            ' gLegendStringAlignment         , ");
                    selectQry.AppendLine(@" 'Graph: Marker Border Width                ' gMarkerBorderWidth             , ");
                    selectQry.AppendLine(@" 'Graph: Marker Step                        ' gMarkerStep                    , ");
                    selectQry.AppendLine(@" 'Graph: Marker Style                       ' gMarkerStyle                   , ");
                    selectQry.AppendLine(@" 'Graph: Pie Radius                         ' gPieDntRadious                 , ");
                    selectQry.AppendLine(@" 'Graph: Series Drawing Style               ' gSeriesDrawingStyle            , ");
                    selectQry.AppendLine(@" 'Graph: Series Drawing Style Control       ' gSeriesDrawingStyleControl     , ");
                    selectQry.AppendLine(@" 'Graph: Series Label Style                 ' gSeriesLableStyle              , ");
                    selectQry.AppendLine(@" 'Graph: Series Lable Style Control         ' gSeriesLableStyleControl       , ");
                    selectQry.AppendLine(@" 'Graph: Width                              ' gWidth                         , ");
                    selectQry.AppendLine(@" 'Graph: Xaxis Label Format                 ' gXasisLableFormat              , ");
                    selectQry.AppendLine(@" 'Graph: XAxis Interval Mode                ' gXAxisIntervalMode             , ");
                    selectQry.AppendLine(@" 'Graph: XAxis Interval Value               ' gXAxisIntervalValue            , ");
                    selectQry.AppendLine(@" 'Graph: XAxis Label                        ' gXAxisLable                    , ");
                    selectQry.AppendLine(@" 'Graph: Yaxis Lable Format                 ' gYasisLableFormat              , ");
                    selectQry.AppendLine(@" 'Graph: YAxis Interval Mode                ' gYAxisIntervalMode             , ");
                    selectQry.AppendLine(@" 'Graph: YAxis Interval Value               ' gYAxisIntervalValue            , ");
                    selectQry.AppendLine(@" 'Graph: YAxis Label                        ' gYAxisLable                    , ");
                    // Only six image columns appear here. In this list iImageType sits further
                    // down among the text columns, not with these.
                    selectQry.AppendLine(@" 'Image: Data                               ' iData                          , ");
                    selectQry.AppendLine(@" 'Image: Extension                          ' iExtension                     , ");
                    selectQry.AppendLine(@" 'Image: Height                             ' iHeght                         , ");
                    selectQry.AppendLine(@" 'Image: Path                               ' iPath                          , ");
                    selectQry.AppendLine(@" 'Image: Type                               ' iType                          , ");
                    selectQry.AppendLine(@" 'Image: Width                              ' iWidth                         , ");
                    // The 32 table columns that follow match those of the TABLE block in order and
                    // alias, so ALL contains each table key once.
                    selectQry.AppendLine(@" 'Table: Alternate Column Group             ' tAlternetColumnGroup           , ");
                    selectQry.AppendLine(@" 'Table: Column Alignment                   ' tColumnAlignment               , ");
                    selectQry.AppendLine(@" 'Table: Column Header Back Color           ' tColumnHeaderBackColor         , ");
                    selectQry.AppendLine(@" 'Table: Column Header Fore Color           ' tColumnHeaderForeColor         , ");
                    selectQry.AppendLine(@" 'Table: Column Width                       ' tColumnWidth                   , ");
                    selectQry.AppendLine(@" 'Table: Font Size                          ' tFontSize                      , ");
                    selectQry.AppendLine(@" 'Table: Font Style                         ' tFontStyle                     , ");
                    selectQry.AppendLine(@" 'Table: Font Type                          ' tFontType                      , ");
                    selectQry.AppendLine(@" 'Table: Font Variant                       ' tFontVariant                   , ");
                    selectQry.AppendLine(@" 'Table: Font Weight                        ' tFontWeight                    , ");
                    selectQry.AppendLine(@" 'Table: Is Column Header Visible?          ' tIsColumnHeaderVisible         , ");
                    selectQry.AppendLine(@" 'Table: Is Rounded Corner?                 ' tIsRoundedCorner               , ");
                    selectQry.AppendLine(@" 'Table: Border Visible?                    ' tIsTableBorderVisible          , ");
                    selectQry.AppendLine(@" 'Table: Row Color Alternate?               ' tIsTableRowColorAlternet       , ");
                    selectQry.AppendLine(@" 'Table: Rounded Corner Radius              ' tRoundedCornerRadious          , ");
                    // A label and its alias need not match word for word: this label has no
                    // trailing number, but its alias ends in 1 to pair with the Color2 column
                    // below. Readers look up the alias, not the label.
                    selectQry.AppendLine(@" 'Table: Row Alternate Back Color           ' tRowAlternetBackColor1         , ");
                    selectQry.AppendLine(@" 'Table: Row Alternate Back Color2          ' tRowAlternetBackColor2         , ");
                    selectQry.AppendLine(@" 'Table: Row Alternate Fore Color           ' tRowAlternetForeColor1         , ");
                    selectQry.AppendLine(@" 'Table: Row Alternate Fore Color2          ' tRowAlternetForeColor2         , ");
                    selectQry.AppendLine(@" 'Table: Row Back Color                     ' tRowBackColor                  , ");
                    selectQry.AppendLine(@" 'Table: Row Fore Color                     ' tRowForeColor                  , ");
                    selectQry.AppendLine(@" 'Table: Border Color                       ' tTableBorderColor              , ");
                    selectQry.AppendLine(@" 'Table: Border Outline Style               ' tTableBorderOutlineStyle       , ");
                    selectQry.AppendLine(@" 'Table: Border Size                        ' tTableBorderSize               , ");
                    selectQry.AppendLine(@" 'Table: Border Style                       ' tTableBorderStyle              , ");
                    // The tab characters after the alias are outside the quotes, so they are only
                    // SQL whitespace and change neither the column name nor the value.
                    selectQry.AppendLine(@" 'Table: TableWidth                         ' tTableWidth					    , ");
                    selectQry.AppendLine(@" 'Table: ColumnHeaderFontSize               ' tColumnHeaderFontSize			, ");
                    // Aliases such as tColumnHeadetFontType are spelled differently from the
                    // Header forms next to them, and any code reading these columns has to use the
                    // alias exactly as written.
                    selectQry.AppendLine(@" 'Table: ColumnHeadetFontType               ' tColumnHeadetFontType 		    , ");
                    selectQry.AppendLine(@" 'Table: ColumnHeadetFontStyle              ' tColumnHeadetFontStyle		    , ");
                    selectQry.AppendLine(@" 'Table: ColumnHeadetFontWeight             ' tColumnHeadetFontWeight    	, ");
                    selectQry.AppendLine(@" 'Table: ColumnHeaderFontVariant            ' tColumnHeaderFontVariant		, ");
                    selectQry.AppendLine(@" 'Table: ColumnHeaderTextDecoration         ' tColumnHeaderTextDecoration	, ");
                    // From here on the labels have no padding inside the quotes, so these values
                    // carry no trailing blanks, unlike the padded labels above.
                    selectQry.AppendLine(@" 'Text: Text' txtText,");                               
                    // Here iImageType sits between txtText and txtFontName, while in the IMAGE
                    // block it is the last column. Its label here is also unpadded, unlike the
                    // padded one in the IMAGE block. Code that reads columns by position rather
                    // than by name must allow for the different positions.
                    selectQry.AppendLine(@" 'Image: Image Type' iImageType,");                    
                    selectQry.AppendLine(@" 'Text: FontName' txtFontName,"); 
                    selectQry.AppendLine(@" 'Text: FontSize' txtFontSize,");
                    selectQry.AppendLine(@" 'Text: ParagraghLineSpacing' txtParagraghLineSpacing,");
                    // This is the last select item, so it has no comma. For ALL the row has 3
                    // header columns plus 52 graph, 6 image, 32 table and 6 mixed text and image
                    // columns, which is 99 columns.
                    selectQry.AppendLine(@" 'Text: UseBookmarkBuilderFormatting' txtUseBookmarkBuilderFormatting  ");
                }
                // GRAPH yields the 3 header columns plus 52 graph columns, 55 in all. This list
                // repeats the graph part of ALL line for line, so an edit to one of the two lists
                // leaves the other unchanged.
                if (bookMarkType.ToUpper() == "GRAPH")
                {
                    // The labels and aliases here are the same as the graph lines in the ALL
                    // block, including the whitespace inside this first label.
                    selectQry.AppendLine(@" 'Graph: 3D Angle						    ' g3DAngle                       , ");
                    selectQry.AppendLine(@" 'Graph: 3D Rotation                        ' g3DRoatation                   , ");
                    selectQry.AppendLine(@" 'Graph: Append Currency                    ' gAppendCurrency                , ");
                    selectQry.AppendLine(@" 'Graph: Combinational Changed Type         ' gCombinationalChangedType      , ");
                    selectQry.AppendLine(@" 'Graph: Combinational Col Index            ' gCombinationalColIndex         , ");
                    selectQry.AppendLine(@" 'Graph: Exploded Points                    ' gExplodedPoints                , ");
                    selectQry.AppendLine(@" 'Graph: Title                              ' gGhraphTitle                   , ");
                    selectQry.AppendLine(@" 'Graph: Gradiant Style1                    ' gGradiantStyle1                , ");
                    selectQry.AppendLine(@" 'Graph: Gradiant Style2                    ' gGradiantStyle2                , ");
                    selectQry.AppendLine(@" 'Graph: Gradiant Style1 Hex Color Code1    ' gGradinatStyle1HexColorCode1   , ");
                    selectQry.AppendLine(@" 'Graph: Gradiant Style1 Hex Color Code2    ' gGradinatStyle1HexColorCode2   , ");
                    selectQry.AppendLine(@" 'Graph: Gradiant Style2 Hex Color Code1    ' gGradinatStyle2HexColorCode1   , ");
                    selectQry.AppendLine(@" 'Graph: Gradiant Style2 Hex Color Code2    ' gGradinatStyle2HexColorCode2   , ");
                    selectQry.AppendLine(@" 'Graph: Gradiant Style Hex Color Code1     ' gGradinatStyleHexColorCode1    , ");
                    selectQry.AppendLine(@" 'Graph: Gradiant Style Hex Color Code2     ' gGradinatStyleHexColorCode2    , ");
                    selectQry.AppendLine(@" 'Graph: Palette Color                      ' gGraphPaletteColor             , ");
                    selectQry.AppendLine(@" 'Graph: Type                               ' gGraphType                     , ");
                    selectQry.AppendLine(@" 'Graph: Height                             ' gHeight                        , ");
                    selectQry.AppendLine(@" 'Graph: Is 3D?                             ' gIs3D                          , ");
                    selectQry.AppendLine(@" 'Graph: Append Currency To Label?          ' gIsAppendCurrencyToLabel       , ");
                    selectQry.AppendLine(@" 'Graph: Is Axis Starting From Origin?      ' gIsAxixStartingFromOrigin      , ");
                    selectQry.AppendLine(@" 'Graph: Is Combinational?                  ' gIsCombinational               , ");
                    selectQry.AppendLine(@" 'Graph: Is Exploded?                       ' gIsExploded                    , ");
                    selectQry.AppendLine(@" 'Graph: Is Gradiant?                       ' gIsGradiant                    , ");
                    selectQry.AppendLine(@" 'Graph: Is Legend?                         ' gIsLegend                      , ");
                    selectQry.AppendLine(@" 'Graph: Is Series Value Shown As Label?    ' gIsSeriesValueShownAsLable     , ");
                    selectQry.AppendLine(@" 'Graph: Is Visble Graph Title?             ' gIsVisbleGhraphTitle           , ");
                    selectQry.AppendLine(@" 'Graph: Is XAxis Interval Auto?            ' gIsXAxisIntervalAuto           , ");
                    selectQry.AppendLine(@" 'Graph: Is XAxis Major Grid Enabled?       ' gIsXAxisMajorGridEnabled       , ");
                    selectQry.AppendLine(@" 'Graph: Is XAxis Major Tick Mark Enabled?  ' gIsXAxisMajorTickMaekEnabled   , ");
                    selectQry.AppendLine(@" 'Graph: Is YAxis Interval Auto?            ' gIsYAxisIntervalAuto           , ");
                    selectQry.AppendLine(@" 'Graph: Is YAxis Major Grid Enabled?       ' gIsYAxisMajorGridEnabled       , ");
                    selectQry.AppendLine(@" 'Graph: Is YAxis Major Tick Mark Enabled?  ' gIsYAxisMajorTickMaekEnabled   , ");
                    selectQry.AppendLine(@" 'Graph: Legend Position                    ' gLegendPosition                , ");
                    selectQry.AppendLine(@" 'Graph: Legend String Alignment            ' gLegendStringAlignment         , ");
                    selectQry.AppendLine(@" 'Graph: Marker Border Width                ' gMarkerBorderWidth             , ");
                    selectQry.AppendLine(@" 'Graph: Marker Step                        ' gMarkerStep                    , ");
                    selectQry.AppendLine(@" 'Graph: Marker Style                       ' gMarkerStyle                   , ");
                    selectQry.AppendLine(@" 'Graph: Pie Radius                         ' gPieDntRadious                 , ");
                    selectQry.AppendLine(@" 'Graph: Series Drawing Style               ' gSeriesDrawingStyle            , ");
                    selectQry.AppendLine(@" 'Graph: Series Drawing Style Control       ' gSeriesDrawingStyleControl     , ");
                    selectQry.AppendLine(@" 'Graph: Series Label Style                 ' gSeriesLableStyle              , ");
                    selectQry.AppendLine(@" 'Graph: Series Lable Style Control         ' gSeriesLableStyleControl       , ");
                    selectQry.AppendLine(@" 'Graph: Width                              ' gWidth                         , ");
                    selectQry.AppendLine(@" 'Graph: Xaxis Label Format                 ' gXasisLableFormat              , ");
                    selectQry.AppendLine(@" 'Graph: XAxis Interval Mode                ' gXAxisIntervalMode             , ");
                    selectQry.AppendLine(@" 'Graph: XAxis Interval Value               ' gXAxisIntervalValue            , ");
                    selectQry.AppendLine(@" 'Graph: XAxis Label                        ' gXAxisLable                    , ");
                    selectQry.AppendLine(@" 'Graph: Yaxis Lable Format                 ' gYasisLableFormat              , ");
                    selectQry.AppendLine(@" 'Graph: YAxis Interval Mode                ' gYAxisIntervalMode             , ");
                    selectQry.AppendLine(@" 'Graph: YAxis Interval Value               ' gYAxisIntervalValue            , ");
                    // This is the last graph column, with no comma, so the select list closes
                    // after gYAxisLable.
                    selectQry.AppendLine(@" 'Graph: YAxis Label                        ' gYAxisLable                      ");
                }
                // IMAGE yields the 3 header columns plus 7 image columns, 10 in all.
                if (bookMarkType.ToUpper() == "IMAGE")
                {
                    // The first six image columns match the image lines of ALL in label, padding
                    // and order.
                    selectQry.AppendLine(@" 'Image: Data                               ' iData                          , ");
                    selectQry.AppendLine(@" 'Image: Extension                          ' iExtension                     , ");
                    selectQry.AppendLine(@" 'Image: Height                             ' iHeght                         , ");
                    selectQry.AppendLine(@" 'Image: Path                               ' iPath                          , ");
                    selectQry.AppendLine(@" 'Image: Type                               ' iType                          , ");
                    selectQry.AppendLine(@" 'Image: Width                              ' iWidth                         , ");
                    // This is the closing column, so it has no trailing comma. Its label is
                    // padded, so the value differs by trailing blanks from the unpadded label of
                    // the same alias in ALL.
                    selectQry.AppendLine(@" 'Image: Image Type                         ' iImageType                       ");
                }
                // TABLE yields the 3 header columns plus 32 table columns, 35 in all, in the same
                // order as the table part of ALL.
                if (bookMarkType.ToUpper() == "TABLE")
                {
                    // Alternate Column Group is the first table key, and readers find it under the
                    // alias tAlternetColumnGroup as spelled.
                    selectQry.AppendLine(@" 'Table: Alternate Column Group             ' tAlternetColumnGroup           , ");
                    selectQry.AppendLine(@" 'Table: Column Alignment                   ' tColumnAlignment               , ");
                    selectQry.AppendLine(@" 'Table: Column Header Back Color           ' tColumnHeaderBackColor         , ");
                    selectQry.AppendLine(@" 'Table: Column Header Fore Color           ' tColumnHeaderForeColor         , ");
                    selectQry.AppendLine(@" 'Table: Column Width                       ' tColumnWidth                   , ");
                    selectQry.AppendLine(@" 'Table: Font Size                          ' tFontSize                      , ");
                    selectQry.AppendLine(@" 'Table: Font Style                         ' tFontStyle                     , ");
                    selectQry.AppendLine(@" 'Table: Font Type                          ' tFontType                      , ");
                    selectQry.AppendLine(@" 'Table: Font Variant                       ' tFontVariant                   , ");
                    selectQry.AppendLine(@" 'Table: Font Weight                        ' tFontWeight                    , ");
                    selectQry.AppendLine(@" 'Table: Is Column Header Visible?          ' tIsColumnHeaderVisible         , ");
                    selectQry.AppendLine(@" 'Table: Is Rounded Corner?                 ' tIsRoundedCorner               , ");
                    selectQry.AppendLine(@" 'Table: Border Visible?                    ' tIsTableBorderVisible          , ");
                    selectQry.AppendLine(@" 'Table: Row Color Alternate?               ' tIsTableRowColorAlternet       , ");
                    selectQry.AppendLine(@" 'Table: Rounded Corner Radius              ' tRoundedCornerRadious          , ");
                    selectQry.AppendLine(@" 'Table: Row Alternate Back Color           ' tRowAlternetBackColor1         , ");
                    selectQry.AppendLine(@" 'Table: Row Alternate Back Color2          ' tRowAlternetBackColor2         , ");
                    selectQry.AppendLine(@" 'Table: Row Alternate Fore Color           ' tRowAlternetForeColor1         , ");
                    selectQry.AppendLine(@" 'Table: Row Alternate Fore Color2          ' tRowAlternetForeColor2         , ");
                    selectQry.AppendLine(@" 'Table: Row Back Color                     ' tRowBackColor                  , ");
                    selectQry.AppendLine(@" 'Table: Row Fore Color                     ' tRowForeColor                  , ");
                    selectQry.AppendLine(@" 'Table: Border Color                       ' tTableBorderColor              , ");
                    selectQry.AppendLine(@" 'Table: Border Outline Style               ' tTableBorderOutlineStyle       , ");
                    selectQry.AppendLine(@" 'Table: Border Size                        ' tTableBorderSize               , ");
                    selectQry.AppendLine(@" 'Table: Border Style                       ' tTableBorderStyle              , ");
                    // As in ALL, the tabs after these aliases lie outside the quotes and affect
                    // only the layout of the SQL text.
                    selectQry.AppendLine(@" 'Table: TableWidth                         ' tTableWidth					    , ");
                    selectQry.AppendLine(@" 'Table: ColumnHeaderFontSize               ' tColumnHeaderFontSize			, ");
                    selectQry.AppendLine(@" 'Table: ColumnHeadetFontType               ' tColumnHeadetFontType 		    , ");
                    selectQry.AppendLine(@" 'Table: ColumnHeadetFontStyle              ' tColumnHeadetFontStyle		    , ");
                    selectQry.AppendLine(@" 'Table: ColumnHeadetFontWeight             ' tColumnHeadetFontWeight    	, ");
                    selectQry.AppendLine(@" 'Table: ColumnHeaderFontVariant            ' tColumnHeaderFontVariant		, ");
                    // The last table column has no comma, which closes the select list.
                    selectQry.AppendLine(@" 'Table: ColumnHeaderTextDecoration         ' tColumnHeaderTextDecoration	  ");
                }
                // Example: bookMarkType "text" becomes "TEXT". It is not FILE, so the header
                // columns are added, and then these five lines. The query returns one row with 8
                // columns: Bookmark_Name, Bookmark_ID, Bookmark_Type, txtText, txtFontName,
                // txtFontSize, txtParagraghLineSpacing and txtUseBookmarkBuilderFormatting.
                if (bookMarkType.ToUpper() == "TEXT")
                {
                    // Text labels carry no padding, so the txtText cell holds exactly "Text:
                    // Text".
                    selectQry.AppendLine(@" 'Text: Text' txtText,");
                    selectQry.AppendLine(@" 'Text: FontName' txtFontName,");
                    selectQry.AppendLine(@" 'Text: FontSize' txtFontSize,");
                    selectQry.AppendLine(@" 'Text: ParagraghLineSpacing' txtParagraghLineSpacing,");
                    // The last text column has no comma. These five text columns also appear in
                    // the ALL list, but there iImageType sits among them.
                    selectQry.AppendLine(@" 'Text: UseBookmarkBuilderFormatting' txtUseBookmarkBuilderFormatting  ");
                }
               
                // To return the result
                DtRetDTable = connection.GetDataTable(selectQry.ToString());
                // The table is returned without trimming or renaming, so callers receive the
                // aliases as column names and the label text, padding included, as the row's
                // values.
                return DtRetDTable;
            }
            catch (Exception exception)
            {
                // Only the inner exception is written here. Convert.ToString turns a missing inner
                // exception into an empty string, so for an error without one the log line holds
                // just the method name.
                OLogger.LogErrorMessage("Error in 'DBGetFormatDetailsName' " + Convert.ToString(exception.InnerException));
                // The new exception carries the caught exception's full ToString text (type,
                // message and stack trace) as its message. Its type is always System.Exception and
                // it sets no InnerException, so callers cannot catch SqlException or
                // NullReferenceException from this method by type.
                throw new Exception(exception.ToString());
            }
            finally
            {
                // The finally block runs after both a return and a throw, so this line is written
                // through the error logger on every call, including successful ones.
                OLogger.LogErrorMessage("In the finally block of 'DBGetFormatDetailsName' ");
                // The class-level SqlQuery is reset to an empty string on every exit. This method
                // builds its text in selectQry and does not store it in SqlQuery, so SqlQuery is
                // empty after any call.
                SqlQuery = string.Empty;
            }
        }
        #endregion methods
    }
}
