/*
 * Builds and runs one parameterized SELECT against Audit_DocGenBookmarkFormatDetails and returns
 * the matching rows as a DataTable. The requested bookmark type decides which group of format
 * columns follows the fixed name, ID and type columns: graph, image, table or text, or a combined
 * set for ALL. Filters are then added in a set order (type, then bookmark ID, then audit ID). The
 * first one written opens with WHERE and each later one joins with AND. Their values go into a
 * three-slot parameter array, and slot 0 decides how the audit filter starts. Errors are logged
 * and rethrown, and the finally block clears the access object and the class member SqlQuery.
 */
#region "USING DIRECTIVES "
using System.Data;
using PelroRio.DataContracts.BookMarkMaster;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;

#endregion
namespace PelroRio.DB_Provider.BookMarkMaster
{
    internal partial class DB_BookmarkMaster
    {
        
        /// <summary>
        /// Names four kinds of configuration value: boolean, integer, double and string. As a
        /// nested enum with no access modifier it is private, so only code inside DB_BookmarkMaster
        /// can use it.
        /// </summary>
        enum ConfigType
        {
            BooleanConfig,
            IntegerConfig,
            DoubleConfig,
            StringConfig
        }

        //Grt All The Details of bookmark
        internal DataTable DBGetFormatDetails_Audit(string bookMarkID, string bookMarkType, string AuditID)
        {
            // Declared outside the try so the finally block can reach it. It is still null there
            // if anything throws before FINIQDBAccess returns.
            IFINIQDBAccess ODBlayer = null;
            try
            {
                DataTable OdtTemp = new DataTable();
                System.Text.StringBuilder sbuilder = new System.Text.StringBuilder("");
                // Slot roles are fixed. Slot 0 holds the first filter written: the type, or the ID
                // when no type filter applies. Slot 1 holds the ID only when it follows a type
                // filter, and slot 2 always holds the audit ID. Unused slots stay null; for
                // example, type ALL with an empty ID leaves slots 0 and 1 null.
                IDbDataParameter[] OParameters = new IDbDataParameter[3];
                // Fetched before any filter is written, because every parameter below is created
                // through GetINParameter on this object.
                ODBlayer = FINIQDBAccess();
                sbuilder.AppendLine("");

                // The name, ID and type columns open the select list for every type, FILE included.
                // Every column added by the type blocks below starts with a comma, so it must
                // follow these three.
                sbuilder.AppendLine(" SELECT Bookmark_Name");
                sbuilder.AppendLine(" ,Bookmark_ID");
                sbuilder.AppendLine(" ,Bookmark_Type");
                // The column blocks compare an upper-cased copy, so "graph" and "GRAPH" select the
                // same columns. A null type throws here and ends up in the catch. Each block tests
                // a different word, so at most one block adds columns. A type that matches none,
                // such as an empty string, leaves only the three fixed columns.
                if (bookMarkType.ToUpper() == "ALL")
                {
                    // Combined graph, image, table and text column set, returned only when the
                    // caller asks for ALL.
                    sbuilder.AppendLine(",g3DAngle");
                    sbuilder.AppendLine(",g3DRoatation");
                    sbuilder.AppendLine(",gAppendCurrency");
                    sbuilder.AppendLine(",gCombinationalChangedType");
                    sbuilder.AppendLine(",gCombinationalColIndex");
                    sbuilder.AppendLine(",gExplodedPoints");
                    sbuilder.AppendLine(",gGhraphTitle");
                    sbuilder.AppendLine(",gGradiantStyle1");
                    sbuilder.AppendLine(",gGradiantStyle2");
                    sbuilder.AppendLine(",gGradinatStyle1HexColorCode1");
                    sbuilder.AppendLine(",gGradinatStyle1HexColorCode2");
                    sbuilder.AppendLine(",gGradinatStyle2HexColorCode1");
                    sbuilder.AppendLine(",gGradinatStyle2HexColorCode2");
                    sbuilder.AppendLine(",gGradinatStyleHexColorCode1");
                    sbuilder.AppendLine(",gGradinatStyleHexColorCode2");
                    sbuilder.AppendLine(",gGraphPaletteColor");
                    sbuilder.AppendLine(",gGraphType");
                    sbuilder.AppendLine(",gHeight");
                    sbuilder.AppendLine(",gIs3D");
                    sbuilder.AppendLine(",gIsAppendCurrencyToLabel");
                    sbuilder.AppendLine(",gIsAxixStartingFromOrigin");
                    sbuilder.AppendLine(",gIsCombinational");
                    sbuilder.AppendLine(",gIsExploded");
                    sbuilder.AppendLine(",gIsGradiant");
                    sbuilder.AppendLine(",gIsLegend");
                    sbuilder.AppendLine(",gIsSeriesValueShownAsLable");
                    sbuilder.AppendLine(",gIsVisbleGhraphTitle");
                    sbuilder.AppendLine(",gIsXAxisIntervalAuto");
                    sbuilder.AppendLine(",gIsXAxisMajorGridEnabled");
                    sbuilder.AppendLine(",gIsXAxisMajorTickMaekEnabled");
                    sbuilder.AppendLine(",gIsYAxisIntervalAuto");
                    sbuilder.AppendLine(",gIsYAxisMajorGridEnabled");
                    sbuilder.AppendLine(",gIsYAxisMajorTickMaekEnabled");
                    sbuilder.AppendLine(",gLegendPosition");
                    sbuilder.AppendLine(",gLegendStringAlignment");
                    sbuilder.AppendLine(",gMarkerBorderWidth");
                    sbuilder.AppendLine(",gMarkerStep");
                    sbuilder.AppendLine(",gMarkerStyle");
                    sbuilder.AppendLine(",gPieDntRadious");
                    sbuilder.AppendLine(",gSeriesDrawingStyle");
                    sbuilder.AppendLine(",gSeriesDrawingStyleControl");
                    sbuilder.AppendLine(",gSeriesLableStyle");
                    sbuilder.AppendLine(",gSeriesLableStyleControl");
                    sbuilder.AppendLine(",gWidth");
                    sbuilder.AppendLine(",gXasisLableFormat");
                    sbuilder.AppendLine(",gXAxisIntervalMode");
                    sbuilder.AppendLine(",gXAxisIntervalValue");
                    sbuilder.AppendLine(",gXAxisLable");
                    sbuilder.AppendLine(",gYasisLableFormat");
                    sbuilder.AppendLine(",gYAxisIntervalMode");
                    sbuilder.AppendLine(",gYAxisIntervalValue");
                    sbuilder.AppendLine(",gYAxisLable");
                    sbuilder.AppendLine(",iExtension");
                    sbuilder.AppendLine(",iHeght");
                    sbuilder.AppendLine(",iPath");
                    sbuilder.AppendLine(",iType");
                    sbuilder.AppendLine(",iWidth");
                    sbuilder.AppendLine(",tAlternetColumnGroup");
                    sbuilder.AppendLine(",tColumnAlignment");
                    sbuilder.AppendLine(",tColumnHeaderBackColor");
                    sbuilder.AppendLine(",tColumnHeaderForeColor");
                    sbuilder.AppendLine(",tColumnWidth");
                    sbuilder.AppendLine(",tFontSize");
                    sbuilder.AppendLine(",tFontStyle");
                    sbuilder.AppendLine(",tFontType");
                    sbuilder.AppendLine(",tFontVariant");
                    sbuilder.AppendLine(",tFontWeight");
                    sbuilder.AppendLine(",tIsColumnHeaderVisible");
                    sbuilder.AppendLine(",tIsRoundedCorner");
                    sbuilder.AppendLine(",tIsTableBorderVisible");
                    sbuilder.AppendLine(",tIsTableRowColorAlternet");
                    sbuilder.AppendLine(",tRoundedCornerRadious");
                    sbuilder.AppendLine(",tRowAlternetBackColor1");
                    sbuilder.AppendLine(",tRowAlternetBackColor2");
                    sbuilder.AppendLine(",tRowAlternetForeColor1");
                    sbuilder.AppendLine(",tRowAlternetForeColor2");
                    sbuilder.AppendLine(",tRowBackColor");
                    sbuilder.AppendLine(",tRowForeColor");
                    sbuilder.AppendLine(",tTableBorderColor");
                    sbuilder.AppendLine(",tTableBorderOutlineStyle");
                    sbuilder.AppendLine(",tTableBorderSize");
                    sbuilder.AppendLine(",tTableBorderStyle");
                    sbuilder.AppendLine(",txtText");
                    sbuilder.AppendLine(",iImageType");
                    sbuilder.AppendLine(",txtFontName");
                    sbuilder.AppendLine(",txtFontSize");
                    sbuilder.AppendLine(",txtParagraghLineSpacing");
                    sbuilder.AppendLine(",txtUseBookmarkBuilderFormatting");
                }

                // Graph layout, legend, gradient, series, marker, 3D and axis columns, ending with
                // the X and Y axis value type columns.
                if (bookMarkType.ToUpper() == "GRAPH")
                {
                    sbuilder.AppendLine(",g3DAngle");
                    sbuilder.AppendLine(",g3DRoatation");
                    sbuilder.AppendLine(",gAppendCurrency");
                    sbuilder.AppendLine(",gCombinationalChangedType");
                    sbuilder.AppendLine(",gCombinationalColIndex");
                    sbuilder.AppendLine(",gExplodedPoints");
                    sbuilder.AppendLine(",gGhraphTitle");
                    sbuilder.AppendLine(",gGradiantStyle1");
                    sbuilder.AppendLine(",gGradiantStyle2");
                    sbuilder.AppendLine(",gGradinatStyle1HexColorCode1");
                    sbuilder.AppendLine(",gGradinatStyle1HexColorCode2");
                    sbuilder.AppendLine(",gGradinatStyle2HexColorCode1");
                    sbuilder.AppendLine(",gGradinatStyle2HexColorCode2");
                    sbuilder.AppendLine(",gGradinatStyleHexColorCode1");
                    sbuilder.AppendLine(",gGradinatStyleHexColorCode2");
                    sbuilder.AppendLine(",gGraphPaletteColor");
                    sbuilder.AppendLine(",gGraphType");
                    sbuilder.AppendLine(",gHeight");
                    sbuilder.AppendLine(",gIs3D");
                    sbuilder.AppendLine(",gIsAppendCurrencyToLabel");
                    sbuilder.AppendLine(",gIsAxixStartingFromOrigin");
                    sbuilder.AppendLine(",gIsCombinational");
                    sbuilder.AppendLine(",gIsExploded");
                    sbuilder.AppendLine(",gIsGradiant");
                    sbuilder.AppendLine(",gIsLegend");
                    sbuilder.AppendLine(",gIsSeriesValueShownAsLable");
                    sbuilder.AppendLine(",gIsVisbleGhraphTitle");
                    sbuilder.AppendLine(",gIsXAxisIntervalAuto");
                    sbuilder.AppendLine(",gIsXAxisMajorGridEnabled");
                    sbuilder.AppendLine(",gIsXAxisMajorTickMaekEnabled");
                    sbuilder.AppendLine(",gIsYAxisIntervalAuto");
                    sbuilder.AppendLine(",gIsYAxisMajorGridEnabled");
                    sbuilder.AppendLine(",gIsYAxisMajorTickMaekEnabled");
                    sbuilder.AppendLine(",gLegendPosition");
                    sbuilder.AppendLine(",gLegendStringAlignment");
                    sbuilder.AppendLine(",gMarkerBorderWidth");
                    sbuilder.AppendLine(",gMarkerStep");
                    sbuilder.AppendLine(",gMarkerStyle");
                    sbuilder.AppendLine(",gPieDntRadious");
                    sbuilder.AppendLine(",gSeriesDrawingStyle");
                    sbuilder.AppendLine(",gSeriesDrawingStyleControl");
                    sbuilder.AppendLine(",gSeriesLableStyle");
                    sbuilder.AppendLine(",gSeriesLableStyleControl");
                    sbuilder.AppendLine(",gWidth");
                    sbuilder.AppendLine(",gXasisLableFormat");
                    sbuilder.AppendLine(",gXAxisIntervalMode");
                    sbuilder.AppendLine(",gXAxisIntervalValue");
                    sbuilder.AppendLine(",gXAxisLable");
                    sbuilder.AppendLine(",gYasisLableFormat");
                    sbuilder.AppendLine(",gYAxisIntervalMode");
                    sbuilder.AppendLine(",gYAxisIntervalValue");
                    sbuilder.AppendLine(",gYAxisLable");
                    sbuilder.AppendLine(",gXasisValueType");
                    sbuilder.AppendLine(",gYasisValueType");
                }
                // Image size, path, type, extension and image type columns.
                if (bookMarkType.ToUpper() == "IMAGE")
                {
                    sbuilder.AppendLine(",iExtension");
                    sbuilder.AppendLine(",iHeght");
                    sbuilder.AppendLine(",iPath");
                    sbuilder.AppendLine(",iType");
                    sbuilder.AppendLine(",iWidth");
                    sbuilder.AppendLine(",iImageType");
                }
                // Table border, corner, header, row color, font and column layout columns,
                // followed by table width and the column header font and text decoration columns.
                if (bookMarkType.ToUpper() == "TABLE")
                {
                    sbuilder.AppendLine(",tAlternetColumnGroup");
                    sbuilder.AppendLine(",tColumnAlignment");
                    sbuilder.AppendLine(",tColumnHeaderBackColor");
                    sbuilder.AppendLine(",tColumnHeaderForeColor");
                    sbuilder.AppendLine(",tColumnWidth");
                    sbuilder.AppendLine(",tFontSize");
                    sbuilder.AppendLine(",tFontStyle");
                    sbuilder.AppendLine(",tFontType");
                    sbuilder.AppendLine(",tFontVariant");
                    sbuilder.AppendLine(",tFontWeight");
                    sbuilder.AppendLine(",tIsColumnHeaderVisible");
                    sbuilder.AppendLine(",tIsRoundedCorner");
                    sbuilder.AppendLine(",tIsTableBorderVisible");
                    sbuilder.AppendLine(",tIsTableRowColorAlternet");
                    sbuilder.AppendLine(",tRoundedCornerRadious");
                    sbuilder.AppendLine(",tRowAlternetBackColor1");
                    sbuilder.AppendLine(",tRowAlternetBackColor2");
                    sbuilder.AppendLine(",tRowAlternetForeColor1");
                    sbuilder.AppendLine(",tRowAlternetForeColor2");
                    sbuilder.AppendLine(",tRowBackColor");
                    sbuilder.AppendLine(",tRowForeColor");
                    sbuilder.AppendLine(",tTableBorderColor");
                    sbuilder.AppendLine(",tTableBorderOutlineStyle");
                    sbuilder.AppendLine(",tTableBorderSize");
                    sbuilder.AppendLine(",tTableBorderStyle");
                    sbuilder.AppendLine(",tTableWidth");
                    sbuilder.AppendLine(",tColumnHeaderFontSize");
                    sbuilder.AppendLine(",tColumnHeadetFontType");
                    sbuilder.AppendLine(",tColumnHeadetFontStyle");
                    sbuilder.AppendLine(",tColumnHeadetFontWeight");
                    sbuilder.AppendLine(",tColumnHeaderFontVariant");
                    sbuilder.AppendLine(",tColumnHeaderTextDecoration");
                    
                }
                // Text body, font name and size, paragraph line spacing and the builder formatting
                // column.
                if (bookMarkType.ToUpper() == "TEXT")
                {
                    sbuilder.AppendLine(",txtText");
                    sbuilder.AppendLine(",txtFontName");
                    sbuilder.AppendLine(",txtFontSize");
                    sbuilder.AppendLine(",txtParagraghLineSpacing");
                    sbuilder.AppendLine(",txtUseBookmarkBuilderFormatting");
                }
                // Every filter below is appended after this FROM text, so the table name must come
                // before any WHERE or AND.
                sbuilder.Append(" From Audit_DocGenBookmarkFormatDetails ");
                // Whatever DB_Com_Methods.WNLC returns is appended directly after the table name
                // and before any filter, so it becomes part of the FROM clause text.
                sbuilder.Append(DB_Com_Methods.WNLC());
                // A type filter is written only for a non-empty type other than the exact text
                // ALL. This check is case-sensitive, and the value is bound exactly as passed, so
                // "Graph" is matched against Bookmark_Type as "Graph".
                if (bookMarkType != "" && bookMarkType != "ALL")
                {
                    sbuilder.AppendLine("");
                    sbuilder.Append(" WHERE Bookmark_Type = @BMType ");
                    OParameters[0] = ODBlayer.GetINParameter("@BMType", bookMarkType, System.Data.DbType.String);
                }
                // When no type filter was written, the ID filter (if any) opens the WHERE clause
                // and takes slot 0. A null ID is not equal to the empty string, so it also adds
                // this filter.
                if (bookMarkType == "" || bookMarkType == "ALL")
                {
                    if (bookMarkID != "")
                    {
                        sbuilder.AppendLine("");
                        sbuilder.Append(" WHERE Bookmark_ID  = @BMId ");
                        OParameters[0] = ODBlayer.GetINParameter("@BMId", bookMarkID, System.Data.DbType.String);
                    }
                }
                else
                {
                    // Here a type filter has already opened the WHERE clause, so the ID joins with
                    // AND and goes into slot 1, leaving slot 0 to the type.
                    if (bookMarkID != "")
                    {
                        sbuilder.AppendLine("");
                        sbuilder.Append(" AND Bookmark_ID  = @BMId ");
                        OParameters[1] = ODBlayer.GetINParameter("@BMId", bookMarkID, System.Data.DbType.String);
                    }
                }
                sbuilder.AppendLine(" ");
                // The audit filter is always added. Slot 0 is non-null exactly when an earlier
                // WHERE was written, so it chooses WHERE or AND. Type TABLE, ID 12 and audit 5
                // give WHERE Bookmark_Type = @BMType AND Bookmark_ID = @BMId AND Audit_Id =
                // @AuditID. Type ALL with an empty ID gives only WHERE Audit_Id = @AuditID.
                sbuilder.Append(OParameters[0] == null ? " WHERE Audit_Id  = @AuditID" : " AND Audit_Id  = @AuditID");
                // AuditID is bound as a string and is not checked for empty, so an empty value
                // still filters on Audit_Id.
                OParameters[2] = ODBlayer.GetINParameter("@AuditID", AuditID, System.Data.DbType.String);
                // The finished text is sent together with the whole array, null slots included.
                // The table the access layer returns goes straight back to the caller.
                return ODBlayer.GetDataTable(sbuilder.ToString(),OParameters);
            }
            catch (System.Exception ex)
            {
                // Logs the inner exception when there is one, otherwise the caught exception
                // itself. The text names 'DBGetFormatDetails', so search the logs under that name.
                OLogger.LogErrorMessage("Error in 'DBGetFormatDetails' " + (ex.InnerException ?? ex).ToString());
                // Rethrows as a plain Exception whose message is the full text of the caught one.
                // Callers therefore cannot catch it by the original exception type.
                throw new System.Exception(ex.ToString());
            }
            finally
            {
                // Runs on success as well as on failure, so this line is written through the error
                // logger on every call.
                OLogger.LogErrorMessage("In the finally block of 'DBGetFormatDetails' ");
                // Drops this method's reference to the access object.
                ODBlayer = null;
                // Resets the class member SqlQuery, which this method never sets, so any text left
                // in it is cleared after every call.
                SqlQuery = string.Empty;
            }
        }
    }
}
