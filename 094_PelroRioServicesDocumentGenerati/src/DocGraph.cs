/*
 * Builds chart images from tabular data with the System.Web.UI.DataVisualization charting library
 * and places them at a bookmark of a document template. InsertChartAtBookmark and
 * InsertShareChartAtBookmark are the entry points, and both reach the data through GenerateChart.
 * GenerateChart loads formatting rows into the instance's g-prefixed fields, fetches the data
 * table, and picks one of three drawing routines by bookmark name. Each drawing routine saves a
 * timestamped PNG in the configured temp directory and returns its path. The entry point then
 * embeds that PNG as base64 in an HTML template or passes it to the Word insertion helpers. State
 * is shared through the formatting fields, through the dTotal sum read by the percentage label
 * handler, and through ODealLevelParameter, which carries bookmark details in and the last closing
 * date and price out.
 */
#region NameSpaces
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Web.UI;
using System.Web.UI.DataVisualization.Charting;
#endregion NameSpaces

namespace PelroRio.Services.DocumentGeneration
{
    /// <summary>
    /// Holds one chart's formatting between calls. The fields below start at their declared
    /// defaults, and InitializeChartFormating overwrites them on each GenerateChart. A value that
    /// is not rewritten, for example when a formatting row has bIsUseDefaultFormating set to 1,
    /// keeps whatever the previous chart on the same instance used. This matters in
    /// InsertShareChartAtBookmark, which draws many charts with one instance.
    /// </summary>
    class DocGraph
    {
        #region Global Variables

        /// <summary>
        /// Both collaborators come from the constructor and are shared with every helper this class
        /// creates (Database, DocImage, DocTable, Reuters and others).
        /// OCommonVariables.ODealLevelParameter is read for bookmark name, code, stored procedure
        /// and template path, and it is also written with closing data and per-share values.
        /// </summary>
        private LogMessages OLogMessages = null;
        private CommonVariables OCommonVariables = null;

        /// <summary>
        /// Running sum of the first value column for Pie and Doughnut charts.
        /// DefaultChart_FormatNumber divides every data point label by it. GenerateChart sets it
        /// back to 0 before each chart, so sums from different charts never mix.
        /// </summary>
        private double dTotal = 0;

        /// <summary>
        /// Set from the bIsUseDefaultFormating column of the latest formatting table. When it ends
        /// up true, InitializeChartFormating leaves every g-field unchanged.
        /// </summary>
        private bool bIsUseDefaultFormating = false;

        /// <summary>
        /// Must equal one of the SeriesChartType enum names exactly and with the same case, because
        /// the drawing routines look it up with List.IndexOf. It is also compared literally with
        /// "Pie" and "Doughnut" to switch on radius and percentage labels.
        /// </summary>
        private string gGraphType = string.Empty;
        /// <summary>
        /// Chart size in pixels. The same values are written into the width and height attributes
        /// of the img tag in HTML templates, so the embedded picture keeps the drawn size.
        /// </summary>
        private int gHeight = 0;
        private int gWidth = 0;
        /// <summary>
        /// Colon-separated list of HTML colour strings, each parsed with ColorTranslator.FromHtml
        /// into the chart's custom palette. For example "#FF0000:#0000FF" gives a two-colour
        /// palette, and the series take those colours in order unless a routine sets Color
        /// explicitly.
        /// </summary>
        private string gGraphPaletteColor = string.Empty;
        private bool gIsLegend = true;
        /// <summary>
        /// Both legend values are enum member names (Docking and System.Drawing.StringAlignment).
        /// They are turned into enum values by their position in Enum.GetNames.
        /// </summary>
        private string gLegendPosition = string.Empty;
        private string gLegendStringAlignment = string.Empty;
        /// <summary>
        /// When true, the series built from column gCombinationalColIndex gets
        /// gCombinationalChangedType instead of gGraphType. This lets one chart mix, say, columns
        /// and a line.
        /// </summary>
        private bool gIsCombinational = false;
        /// <summary>
        /// Index into the data table's columns, not into the series list. Column 0 holds X values
        /// and never becomes a series, so the default of 1 targets the first value column.
        /// </summary>
        private int gCombinationalColIndex = 1;
        private string gCombinationalChangedType = string.Empty;
        /// <summary>
        /// Enables per-point colouring by sign. Points whose value converts to a non-negative
        /// integer use gGradiantStyle1 and the first colour pair; negative ones use gGradiantStyle2
        /// and the second pair.
        /// </summary>
        private bool gIsGradiant = false;
        private string gGradiantStyle1 = string.Empty;
        private string gGradiantStyle2 = string.Empty;
        /// <summary>
        /// HTML colour strings read by ColorTranslator.FromHtml during gradient colouring. Only the
        /// HexColorCode1/2 and Style1HexColorCode1/Style2HexColorCode2 entries are read by the
        /// drawing loops.
        /// </summary>
        private string gGradinatStyleHexColorCode1 = string.Empty;
        private string gGradinatStyleHexColorCode2 = string.Empty;
        private string gGradinatStyle1HexColorCode1 = string.Empty;
        private string gGradinatStyle1HexColorCode2 = string.Empty;
        private string gGradinatStyle2HexColorCode1 = string.Empty;
        private string gGradinatStyle2HexColorCode2 = string.Empty;
        private bool gIsAxixStartingFromOrigin = false;
        /// <summary>
        /// Copied to Series.IsValueShownAsLabel. For Pie and Doughnut charts these labels are what
        /// the FormatNumber handler turns into percentages.
        /// </summary>
        private bool gIsSeriesValueShownAsLable = true;
        /// <summary>
        /// The two Control fields hold custom series property names and the other two hold their
        /// values. For example, a control of "DrawingStyle" with a value of "Cylinder" would set
        /// that custom property on every series through the string indexer.
        /// </summary>
        private string gSeriesLableStyleControl = string.Empty;
        private string gSeriesLableStyle = string.Empty;
        private string gSeriesDrawingStyleControl = string.Empty;
        private string gSeriesDrawingStyle = string.Empty;
        /// <summary>
        /// Written as a string into the series' DoughnutRadius custom property, and only when
        /// gGraphType is "Pie" or "Doughnut".
        /// </summary>
        private double gPieDntRadious = 0;
        private bool gIs3D = false;
        /// <summary>
        /// Applied as Area3DStyle.Inclination and Rotation only when gIs3D is true. Otherwise these
        /// defaults of 45 and 50 have no effect.
        /// </summary>
        private int g3DAngle = 45;
        private int g3DRoatation = 50;
        private bool gIsExploded = false;
        /// <summary>
        /// Comma-separated zero-based point indexes, for example "0,3". Each listed point of the
        /// last series added to the chart gets the Exploded custom property. A non-numeric entry
        /// makes Convert.ToInt32 throw, and an index beyond the point count also throws.
        /// </summary>
        private string gExplodedPoints = string.Empty;
        private string gXAxisLable = string.Empty;
        private string gYAxisLable = string.Empty;
        private bool gIsAppendCurrencyToLabel = false;
        private string gAppendCurrency = string.Empty;
        private bool gIsXAxisMajorGridEnabled = false;
        private bool gIsYAxisMajorGridEnabled = false;
        private bool gIsXAxisMajorTickMaekEnabled = false;
        private bool gIsYAxisMajorTickMaekEnabled = false;
        /// <summary>
        /// When the Auto flag is true the chart gets an IntervalAutoMode looked up by name from the
        /// Mode string. When it is false, the fixed Interval value below is used instead.
        /// </summary>
        private bool gIsXAxisIntervalAuto = false;
        private bool gIsYAxisIntervalAuto = false;
        private string gXAxisIntervalMode = string.Empty;
        private string gYAxisIntervalMode = string.Empty;
        private double gXAxisIntervalValue = 0;
        private double gYAxisIntervalValue = 0;
        /// <summary>
        /// When true, the chart title is gGhraphTitle if non-empty. Otherwise it falls back to the
        /// first column name, or to the deal's GraphTitle in the what-if routine.
        /// </summary>
        private bool gIsVisbleGhraphTitle = true;
        private string gGhraphTitle = string.Empty;
        /// <summary>
        /// gMarkerStyle is a MarkerStyle enum name. gMarkerStep draws a marker every n-th point, so
        /// a step of 5 over 20 points shows 4 markers.
        /// </summary>
        private string gMarkerStyle = string.Empty;
        private int gMarkerBorderWidth = 0;
        private int gMarkerStep = 0;
        /// <summary>
        /// .NET format strings applied to axis labels, for example "N2" for two decimals or
        /// "dd-MMM" for dates on a date axis.
        /// </summary>
        private string gXasisLableFormat = string.Empty;
        private string gYasisLableFormat = string.Empty;

        #endregion Global Variables

        #region Constructors

        /// <summary>
        /// Only stores the two shared objects. No formatting is loaded until GenerateChart runs.
        /// </summary>
        public DocGraph(LogMessages PLogMessages, CommonVariables PCommonVariables)
        {
            OLogMessages = PLogMessages;
            OCommonVariables = PCommonVariables;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// This method contains core logic for generating chart for the bookmark as per condition.
        /// </summary>

        internal void InsertChartAtBookmark(Aspose.Words.Document ODocument)
        {
            // These locals are cleared in finally. The temp PNG is deleted inside the success
            // path, not here.
            string TempChartPath = string.Empty;
            string BookMarkContent = string.Empty;
            DocImage ODocImage = null;

            try
            {
                #region InsertChartAtBookmark

                // GenerateChart must run before the img tag is built because it also fills gWidth
                // and gHeight. If it throws, control goes to the catch, which strips the HTML
                // placeholder.
                TempChartPath = GenerateChart();

                // An empty path or a file that no longer exists is treated like a failed chart: an
                // error is logged and, for HTML templates, the placeholder is removed.
                if (TempChartPath != "" && File.Exists(TempChartPath))
                {
                    ODocImage = new DocImage(OLogMessages, OCommonVariables);
                    // HTML and HTM templates are edited as text in TempSourceTemplatePath. The
                    // upper-casing makes "html", "Htm" and similar extensions match too.
                    if (OCommonVariables.ODealLevelParameter.DocMapSourceTemplateExtension.ToUpper() == "HTML" || OCommonVariables.ODealLevelParameter.DocMapSourceTemplateExtension.ToUpper() == "HTM")
                    {
                        BookMarkContent = System.IO.File.ReadAllText(OCommonVariables.ODealLevelParameter.TempSourceTemplatePath);
                        // The token is "[BOOKMARKIMAGE:" plus the bookmark name plus "]", so
                        // bookmark SN1 replaces "[BOOKMARKIMAGE:SN1]". String.Replace swaps every
                        // occurrence, so a token repeated in the template gets the same centred
                        // base64 image each time. The file is rewritten as UTF-8.
                        BookMarkContent = BookMarkContent.Replace("[BOOKMARKIMAGE:" + OCommonVariables.ODealLevelParameter.BookMarkName + "]", " <center> <img alt =\"\"  width=\"" + gWidth.ToString() + "px\" height=\"" + gHeight.ToString() + "px\"  src=\"data:image/png;base64," + StaticMember.GetBase64StringForImage(TempChartPath) + "\"></center>");
                        System.IO.File.WriteAllText(OCommonVariables.ODealLevelParameter.TempSourceTemplatePath, BookMarkContent, System.Text.Encoding.UTF8);
                    }
                    else
                    {
                        // Word-style templates go through DocImage. The configuration flag chooses
                        // between the file-path based insert, which works on the temp template
                        // file, and the Aspose insert into the in-memory ODocument passed by the
                        // caller.
                        if (OCommonVariables.OConfigDataList.UseDefaultDocumentGenerationMathod)
                            ODocImage.InsertImageAtBookmark(OCommonVariables.ODealLevelParameter.TempSourceTemplatePath, OCommonVariables.ODealLevelParameter.BookMarkName, TempChartPath);
                        else
                            ODocImage.InsertImageAtBookMarkApose(TempChartPath, OCommonVariables.ODealLevelParameter.BookMarkName, ODocument);

                    }

                    // The PNG is needed only until it is embedded or inserted. Deleting it here
                    // keeps the temp directory from filling up, one file per chart.
                    if (File.Exists(TempChartPath))
                        File.Delete(TempChartPath);
                }
                else
                {
                    // Reached when GenerateChart returned an empty path or the file is missing.
                    OLogMessages.ErrorLog("There is no chart generated to add in document for bookmark code:" + OCommonVariables.ODealLevelParameter.BookMarkCode + " and Stored Procedure:" + OCommonVariables.ODealLevelParameter.BookMarkSpName + ".", null);

                    // Removing the token leaves the HTML template without raw placeholder text
                    // when no image is available.
                    if (OCommonVariables.ODealLevelParameter.DocMapSourceTemplateExtension.ToUpper() == "HTML" || OCommonVariables.ODealLevelParameter.DocMapSourceTemplateExtension.ToUpper() == "HTM")
                    {
                        BookMarkContent = System.IO.File.ReadAllText(OCommonVariables.ODealLevelParameter.TempSourceTemplatePath);
                        BookMarkContent = BookMarkContent.Replace("[BOOKMARKIMAGE:" + OCommonVariables.ODealLevelParameter.BookMarkName + "]", "");
                        System.IO.File.WriteAllText(OCommonVariables.ODealLevelParameter.TempSourceTemplatePath, BookMarkContent, System.Text.Encoding.UTF8);
                    }
                }

                #endregion InsertChartAtBookmark
            }
            catch (Exception e)
            {
                // Errors are logged and not rethrown, so one failed chart does not stop the rest
                // of the document. For HTML templates the placeholder is stripped the same way as
                // in the no-chart branch.
                OLogMessages.ErrorLog("InsertChartAtBookmark : " + e.Message, e);
                if (OCommonVariables.ODealLevelParameter.DocMapSourceTemplateExtension.ToUpper() == "HTML" || OCommonVariables.ODealLevelParameter.DocMapSourceTemplateExtension.ToUpper() == "HTM")
                {
                    BookMarkContent = string.Empty;
                    BookMarkContent = System.IO.File.ReadAllText(OCommonVariables.ODealLevelParameter.TempSourceTemplatePath);
                    BookMarkContent = BookMarkContent.Replace("[BOOKMARKIMAGE:" + OCommonVariables.ODealLevelParameter.BookMarkName + "]", "");
                    System.IO.File.WriteAllText(OCommonVariables.ODealLevelParameter.TempSourceTemplatePath, BookMarkContent, System.Text.Encoding.UTF8);
                }
            }
            finally
            {
                TempChartPath = string.Empty;
                BookMarkContent = string.Empty;
                ODocImage = null;
            }
        }

        /// <summary>
        /// This method Generated Chart as per DateTable paramiter given and also display as per formatting defined or on default formating,
        /// it will return the generated chart file parth i.e. it will return System.IO.File.
        /// </summary>
        /// <returns>
        /// It will return the generated chart file parth i.e. it will return System.IO.File
        /// </returns>

        private string GenerateChart()
        {
            // dtChart is disposed in finally; the other helpers are only released.
            DataTable dtChart = null;
            Database ODatabase = null;
            Reuters OReuters = null;
            DocTable ODocTable = null;

            try
            {
                #region GenerateChart

                // Formatting is loaded before any data so that every drawing routine sees this
                // bookmark's settings. The user-defined row, read second, overrides the default
                // row.
                GetDocChartBookMarkFormatting();//Get formating for chart if available defined from bookmark database settings.
                // Resetting here keeps the pie percentage total from carrying over from the
                // previous chart drawn by the same instance.
                dTotal = 0;
                dtChart = new DataTable("DefaultBookmarkData");
                ODatabase = new Database(OLogMessages, OCommonVariables);
                // Bookmark code SIMULATIONGRP takes its data from DocTable's simulation table,
                // whatever the bookmark name is. Every other code runs the stored procedure named
                // by BookMarkSpName.
                if (OCommonVariables.ODealLevelParameter.BookMarkCode.ToUpper().Trim() == "SIMULATIONGRP")
                {
                    OLogMessages.DebugLog("Start : Get DCD Simulataion Chart Data.");
                    ODocTable = new DocTable(OLogMessages, OCommonVariables);
                    dtChart = ODocTable.GetSimulationTable("GetHtmlTableString", "Get Simulation table", "SimulationGraph");
                    OLogMessages.DebugLog("End : Get DCD Simulataion Chart Data.");
                }
                else // fetch chart data based on stored procedure.
                {
                    OLogMessages.DebugLog("Start : Get Default Chart Data Using Stored proc for Trade Date,Closing Price, KO,Strike,KI,Acrual Barrier etc.");
                    dtChart = ODatabase.GetStoredProcedureDataFromDataBase(OCommonVariables.ODealLevelParameter.BookMarkSpName);
                    OLogMessages.DebugLog("End : Get Default Chart Data Using Stored proc for Trade Date,Closing Price, KO,Strike,KI,Acrual Barrier etc.");
                }
                OReuters = new Reuters(OLogMessages, OCommonVariables);
                // The Reuters API step runs only when the configuration enables it and the
                // bookmark is one of SCENARIO or SN1 to SN5. APIChartData receives dtChart by ref,
                // so it can replace the table rather than only add rows.
                if (OCommonVariables.OConfigDataList.UseReutersApiForChart)
                {
                    if (OCommonVariables.ODealLevelParameter.BookMarkName.ToUpper() == "SCENARIO" || OCommonVariables.ODealLevelParameter.BookMarkName.ToUpper() == "SN1" || OCommonVariables.ODealLevelParameter.BookMarkName.ToUpper() == "SN2" || OCommonVariables.ODealLevelParameter.BookMarkName.ToUpper() == "SN3" || OCommonVariables.ODealLevelParameter.BookMarkName.ToUpper() == "SN4" || OCommonVariables.ODealLevelParameter.BookMarkName.ToUpper() == "SN5")
                    {
                        OLogMessages.DebugLog("Start : API Calling");
                        OReuters.APIChartData(ref dtChart);
                        OLogMessages.DebugLog("End : API Calling");
                    }
                }

                // These checks only log. The Rows.Count test below is what stops drawing, throwing
                // "No data prasent to draw chart." when there are no rows.
                if (dtChart == null)
                    OLogMessages.DebugLog("DtChart is null");
                else if (dtChart.Rows.Count == 0)
                    OLogMessages.DebugLog("DtChart has 0 rows");

                if (dtChart.Rows.Count > 0)
                {
                    // Bookmark names SCENARIO and SN1 to SN5 expect "Trade Date" and "Closing
                    // Price" columns. Another name such as SN6 or SCENARIOX falls through to the
                    // what-if test or the normal chart.
                    if (OCommonVariables.ODealLevelParameter.BookMarkName.ToUpper() == "SCENARIO" || OCommonVariables.ODealLevelParameter.BookMarkName.ToUpper() == "SN1" || OCommonVariables.ODealLevelParameter.BookMarkName.ToUpper() == "SN2" || OCommonVariables.ODealLevelParameter.BookMarkName.ToUpper() == "SN3" || OCommonVariables.ODealLevelParameter.BookMarkName.ToUpper() == "SN4" || OCommonVariables.ODealLevelParameter.BookMarkName.ToUpper() == "SN5")
                    {
                        OLogMessages.DebugLog("Scenario Chart Generation");
                        #region SCENARIO CHART

                        //Store the last Closing date and price in the parameter for later use
                        OCommonVariables.ODealLevelParameter.ClosingDate = Convert.ToDateTime(dtChart.Rows[dtChart.Rows.Count - 1]["Trade Date"].ToString()).ToString("dd-MMM-yyyy");
                        // The last row's values are stored on the shared parameters before
                        // drawing. InsertShareChartAtBookmark copies them into the share row. The
                        // date is parsed from the cell text and rewritten as a two-digit day, an
                        // abbreviated month name and a four-digit year.
                        OCommonVariables.ODealLevelParameter.ClosingPrice = dtChart.Rows[dtChart.Rows.Count - 1]["Closing Price"].ToString();

                        // Only the scenario names reach the date-axis routine, which assumes
                        // column 0 holds dates.
                        return DrawChart_Scenario(dtChart);

                        #endregion SCENARIO CHART
                    }
                    else if (OCommonVariables.ODealLevelParameter.BookMarkName.ToUpper().StartsWith("WHATIFSCENARIO"))
                    {
                        //What_If Scenario
                        OLogMessages.DebugLog("WHATIFSCENARIO generation");
                        #region WHATIFSCENARIO CHART
                        // Any name starting with WHATIFSCENARIO, such as WHATIFSCENARIO_2, uses
                        // the what-if routine, whose X axis accepts dates or plain numbers.
                        return DrawChart_WhatIf(dtChart);
                        #endregion
                    }
                    else
                    {
                        OLogMessages.DebugLog("Normal Chart");
                        #region SIMULATION OR NORMAL CHART

                        // All other bookmarks, including the simulation data, bind columns by name
                        // and let the chart infer the X type.
                        return DrawChart(dtChart);

                        #endregion
                    }
                }
                else
                    throw new Exception("No data prasent to draw chart.");

                #endregion GenerateChart
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                // finally runs after the chosen drawing routine has returned, so the table is
                // disposed only once the PNG is saved.
                if (dtChart != null)
                {
                    dtChart.Dispose();
                    dtChart = null;
                }
                ODatabase = null;
                OReuters = null;
                ODocTable = null;
            }
        }

        /// <summary>
        /// This method Draws the temp scenario chart based on the datatable DtChart given in parameter and return the temp system.io.file path of the
        /// generated chart image.
        /// </summary>
        /// <param name="DtChart"></param>
        /// <returns>
        /// It will Draws the temp scenario chart based on the datatable DtChart given in parameter and return the temp system.io.file path of the
        /// generated chart image.
        /// </returns>

        private string DrawChart_Scenario(DataTable DtChart)
        {
            // The chart objects are built fresh for every call and only released in finally.
            // Nothing here reads or sets dTotal except the pie block.
            var colorsString = new string[0];
            System.Web.UI.DataVisualization.Charting.Chart ODefaultChart = null;
            System.Web.UI.DataVisualization.Charting.ChartArea ODefaultChartArea = null;
            System.Web.UI.DataVisualization.Charting.Legend ODefaultLegend = null;
            System.Web.UI.DataVisualization.Charting.Series ODefaultSeries = null;

            List<string> ChartTypes = null;
            List<string> Dokings = null;
            List<string> GradientStyle = null;
            List<string> IntervalAutoModes = null;
            List<string> StringAlignment = null;
            List<string> MarkerStyle = null;

            string sTempChartPath = string.Empty;
            try
            {
                // Each enum's names are kept as a list so that configured names can be turned into
                // enum values by position. List.IndexOf uses exact, case-sensitive comparison, and
                // a name that is not found gives -1, which is cast to the enum unchanged.
                var ChartType = Enum.GetNames(typeof(System.Web.UI.DataVisualization.Charting.SeriesChartType));
                ChartTypes = new List<string>();
                ChartTypes = ChartType.ToList();

                var Docking = Enum.GetNames(typeof(System.Web.UI.DataVisualization.Charting.Docking));
                Dokings = new List<string>();
                Dokings = Docking.ToList();

                var GradientStyles = Enum.GetNames(typeof(System.Web.UI.DataVisualization.Charting.GradientStyle));
                GradientStyle = new List<string>();
                GradientStyle = GradientStyles.ToList();

                var IntervalAutoMode = Enum.GetNames(typeof(System.Web.UI.DataVisualization.Charting.IntervalAutoMode));
                IntervalAutoModes = new List<string>();
                IntervalAutoModes = IntervalAutoMode.ToList();

                var StringAlignments = Enum.GetNames(typeof(System.Drawing.StringAlignment));
                StringAlignment = new List<string>();
                StringAlignment = StringAlignments.ToList();

                var MarkerStyles = Enum.GetNames(typeof(System.Web.UI.DataVisualization.Charting.MarkerStyle));
                MarkerStyle = new List<string>();
                MarkerStyle = MarkerStyles.ToList();

                //Initialize plot area for the chart
                try
                {
                    OLogMessages.DebugLog("Start DrawChart_Scenario generation.");
                    ODefaultChart = new System.Web.UI.DataVisualization.Charting.Chart();
                    // With SuppressExceptions set, the chart library swallows some rendering
                    // errors instead of throwing from SaveImage.
                    ODefaultChart.SuppressExceptions = true;
                    ODefaultChart.Palette = System.Web.UI.DataVisualization.Charting.ChartColorPalette.None;
                    // Palette None together with PaletteCustomColors makes series without an
                    // explicit colour take the parsed custom colours in order.
                    colorsString = gGraphPaletteColor.Split(':');
                    Color[] colorsColor = new Color[colorsString.Length];
                    for (int iCol = 0; iCol < colorsString.Length; iCol++)
                    {
                        colorsColor[iCol] = ColorTranslator.FromHtml(colorsString[iCol]);
                    }
                    ODefaultChart.PaletteCustomColors = colorsColor;
                    ODefaultChart.BorderlineDashStyle = System.Web.UI.DataVisualization.Charting.ChartDashStyle.Solid;
                    ODefaultChart.BorderlineWidth = 1;
                    ODefaultChart.BorderlineColor = System.Drawing.Color.Gray;

                    // With no configured title, the first column's name is used, which for
                    // scenario data is the date column's header.
                    if (gIsVisbleGhraphTitle)
                    {
                        if (gGhraphTitle != "")
                            ODefaultChart.Titles.Add(gGhraphTitle);
                        else
                            ODefaultChart.Titles.Add(DtChart.Columns[0].ColumnName);
                    }
                    ODefaultChart.Height = gHeight;
                    ODefaultChart.Width = gWidth;
                    ODefaultChartArea = new System.Web.UI.DataVisualization.Charting.ChartArea();
                    ODefaultChartArea.Name = "DefaultChartArea";
                    ODefaultChartArea.AxisX.TitleForeColor = System.Drawing.Color.Black;
                    ODefaultChartArea.AxisY.TitleForeColor = System.Drawing.Color.Black;
                    ODefaultChartArea.AxisX.TitleFont = new System.Drawing.Font("Arial", 8, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
                    ODefaultChartArea.AxisY.TitleFont = new System.Drawing.Font("Arial", 8, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
                    ODefaultChartArea.AxisX.LabelStyle.Font = new System.Drawing.Font("Arial", 8, System.Drawing.FontStyle.Regular);
                    ODefaultChartArea.AxisY.LabelStyle.Font = new System.Drawing.Font("Arial", 8, System.Drawing.FontStyle.Regular);
                    // Format strings apply to tick labels only. Axis titles are set separately
                    // below and only when non-empty.
                    ODefaultChartArea.AxisX.LabelStyle.Format = gXasisLableFormat;
                    ODefaultChartArea.AxisY.LabelStyle.Format = gYasisLableFormat;
                    if (gXAxisLable != "")
                        ODefaultChartArea.AxisX.Title = gXAxisLable;
                    if (gYAxisLable != "")
                        ODefaultChartArea.AxisY.Title = gYAxisLable;
                    // The same flag controls both axes, so X and Y either both include zero or
                    // both fit the data range.
                    ODefaultChartArea.AxisX.IsStartedFromZero = gIsAxixStartingFromOrigin;
                    ODefaultChartArea.AxisY.IsStartedFromZero = gIsAxixStartingFromOrigin;
                    ODefaultChartArea.AxisX.MajorGrid.Enabled = gIsXAxisMajorGridEnabled;
                    ODefaultChartArea.AxisY.MajorGrid.Enabled = gIsYAxisMajorGridEnabled;
                    ODefaultChartArea.AxisX.MajorTickMark.Enabled = gIsXAxisMajorTickMaekEnabled;
                    ODefaultChartArea.AxisY.MajorTickMark.Enabled = gIsYAxisMajorTickMaekEnabled;
                    // A fixed interval of 0 (the field default) leaves the axis to pick its own
                    // spacing.
                    if (gIsXAxisIntervalAuto)
                        ODefaultChartArea.AxisX.IntervalAutoMode = (System.Web.UI.DataVisualization.Charting.IntervalAutoMode)IntervalAutoModes.IndexOf(gXAxisIntervalMode);
                    else
                        ODefaultChartArea.AxisX.Interval = gXAxisIntervalValue;
                    if (gIsYAxisIntervalAuto)
                        ODefaultChartArea.AxisX.IntervalAutoMode = (System.Web.UI.DataVisualization.Charting.IntervalAutoMode)IntervalAutoModes.IndexOf(gYAxisIntervalMode);
                    else
                        ODefaultChartArea.AxisY.Interval = gYAxisIntervalValue;
                    // Inclination and Rotation are applied only together with Enable3D, so the
                    // angle fields do nothing in 2D.
                    if (gIs3D)
                    {
                        ODefaultChartArea.Area3DStyle.Enable3D = gIs3D;
                        ODefaultChartArea.Area3DStyle.Inclination = g3DAngle;
                        ODefaultChartArea.Area3DStyle.Rotation = g3DRoatation;
                    }


                    ODefaultChart.ChartAreas.Add(ODefaultChartArea);

                    // A single legend is created. Each series' IsVisibleInLegend is set only when
                    // this flag is true.
                    if (gIsLegend)
                    {
                        ODefaultLegend = new System.Web.UI.DataVisualization.Charting.Legend();
                        ODefaultLegend.Name = "DefaultLegend";
                        ODefaultLegend.LegendStyle = System.Web.UI.DataVisualization.Charting.LegendStyle.Table;
                        ODefaultLegend.TableStyle = System.Web.UI.DataVisualization.Charting.LegendTableStyle.Auto;

                        // Docking and alignment come from name lookups like the chart type, for
                        // example "Bottom" and "Center".
                        ODefaultLegend.Docking = (System.Web.UI.DataVisualization.Charting.Docking)Dokings.IndexOf(gLegendPosition);
                        ODefaultLegend.Alignment = (System.Drawing.StringAlignment)StringAlignment.IndexOf(gLegendStringAlignment);

                        ODefaultLegend.Font = new System.Drawing.Font("Arial", 8, System.Drawing.FontStyle.Regular);
                        ODefaultChart.Legends.Add(ODefaultLegend);
                    }

                    //To avoid a chart display issue with date type x-axes
                    ODefaultChartArea.AxisX.Minimum = System.Convert.ToDateTime(DtChart.Rows[0][0].ToString()).ToOADate();
                    // The X range is pinned to the first and last row's dates converted to OLE
                    // Automation doubles, the numeric scale the chart uses for DateTime X values.
                    // Rows therefore need to arrive in ascending date order for the range to cover
                    // all points.
                    ODefaultChartArea.AxisX.Maximum = System.Convert.ToDateTime(DtChart.Rows[DtChart.Rows.Count - 1][0].ToString()).ToOADate();
                    ODefaultChartArea.AxisX.LabelStyle.IsEndLabelVisible = true;
                    ODefaultChartArea.AxisX.LabelStyle.Font = new System.Drawing.Font("Arial", 8, System.Drawing.FontStyle.Regular);
                    ODefaultChartArea.AxisY.LabelStyle.Font = new System.Drawing.Font("Arial", 8, System.Drawing.FontStyle.Regular);
                    // Vertical tick labels keep long dates from overlapping when many trading days
                    // are shown.
                    ODefaultChartArea.AxisX.LabelStyle.Angle = -90;

                    //Series defined as per series
                    for (int i = 0; i <= DtChart.Columns.Count - 1; i++)
                    {
                        // Column 0 is the X column, so the loop creates one series per remaining
                        // column. Series index i - 1 therefore matches column i, which the
                        // gradient loop relies on.
                        if (i == 0)
                        {
                        }
                        else
                        {
                            ODefaultSeries = new System.Web.UI.DataVisualization.Charting.Series();
                            ODefaultSeries.Name = DtChart.Columns[i].ToString();
                            ODefaultSeries.XValueType = System.Web.UI.DataVisualization.Charting.ChartValueType.DateTime;
                            ODefaultSeries.Font = new System.Drawing.Font("Arial", 8, System.Drawing.FontStyle.Regular);

                            // Points are filled from arrays here, not by DataSource binding,
                            // because the X values need date parsing and shifting first.
                            DateTime[] XValue = new DateTime[DtChart.Rows.Count];
                            double[] YValue = new double[DtChart.Rows.Count];

                            for (int j = 0; j < DtChart.Rows.Count; j++)
                            {
                                // Each X value is the row's date moved back one second, so a date
                                // stored at midnight is plotted at 23:59:59 of the previous day.
                                XValue[j] = System.Convert.ToDateTime(DtChart.Rows[j][0].ToString()).AddSeconds(-1);
                                YValue[j] = System.Convert.ToDouble(DtChart.Rows[j][i]);
                            }
                            // DataBindXY pairs the arrays by position, so the point count always
                            // equals the row count.
                            ODefaultSeries.Points.DataBindXY(XValue, YValue);
                            ODefaultSeries.MarkerBorderWidth = gMarkerBorderWidth;
                            ODefaultSeries.MarkerStyle = (System.Web.UI.DataVisualization.Charting.MarkerStyle)MarkerStyle.IndexOf(gMarkerStyle);
                            ODefaultSeries.MarkerStep = gMarkerStep;
                            // The string indexer sets series custom properties by name. When a
                            // Control field is empty, the property name passed is empty.
                            ODefaultSeries[gSeriesDrawingStyleControl] = gSeriesDrawingStyle;
                            ODefaultSeries[gSeriesLableStyleControl] = gSeriesLableStyle;
                            ODefaultSeries.SmartLabelStyle.Enabled = true;

                            if (gIsLegend)
                                ODefaultSeries.IsVisibleInLegend = true;

                            // The radius is set per series only for Pie and Doughnut. Other chart
                            // types ignore it.
                            if (gGraphType == "Pie" || gGraphType == "Doughnut")
                                ODefaultSeries["DoughnutRadius"] = System.Convert.ToString(gPieDntRadious);

                            // This assignment happens after the custom properties, and the
                            // combination check below may override it for one column.
                            ODefaultSeries.ChartType = (System.Web.UI.DataVisualization.Charting.SeriesChartType)ChartTypes.IndexOf(gGraphType);
                            ODefaultSeries.IsValueShownAsLabel = gIsSeriesValueShownAsLable;

                            if (gIsCombinational)
                            {
                                // The comparison is with the column index i, so
                                // gCombinationalColIndex 2 changes the series built from the third
                                // column, which is the second series.
                                if (i == gCombinationalColIndex)
                                {
                                    ODefaultSeries.ChartType = (System.Web.UI.DataVisualization.Charting.SeriesChartType)ChartTypes.IndexOf(gCombinationalChangedType);
                                }
                            }
                            ODefaultChart.Series.Add(ODefaultSeries);
                        }
                    }

                    ODefaultChart.DataSource = DtChart;
                    ODefaultChart.DataBind();

                    if (gIsExploded)
                    {
                        // ODefaultSeries still refers to the last series built in the loop, so
                        // explode flags apply to points of the last value column. Each entry is a
                        // point index, for example "1,2" marks its second and third points.
                        string[] ExplodedPoints = gExplodedPoints.Split(',');
                        for (int iEP = 0; iEP < ExplodedPoints.Length; iEP++)
                            ODefaultSeries.Points[System.Convert.ToInt32(ExplodedPoints[iEP])]["Exploded"] = "true";
                    }
                    if (gIsGradiant)
                    {
                        // The walk covers every value cell again, with row j matching point j
                        // because each series got one point per row in order.
                        for (int i = 0; i < DtChart.Columns.Count; i++)
                        {
                            if (i == 0)
                            {
                            }
                            else
                            {
                                for (int j = 0; j < DtChart.Rows.Count; j++)
                                {
                                    // Convert.ToInt32 rounds to the nearest integer before the
                                    // sign test, so a value of -0.4 becomes 0 and takes the
                                    // non-negative style.
                                    if (System.Convert.ToInt32(DtChart.Rows[j][i]) >= 0)
                                    {
                                        ODefaultChart.Series[i - 1].Points[j].BackGradientStyle = (System.Web.UI.DataVisualization.Charting.GradientStyle)GradientStyle.IndexOf(gGradiantStyle1);
                                        ODefaultChart.Series[i - 1].Points[j].Color = ColorTranslator.FromHtml(gGradinatStyleHexColorCode1);
                                        ODefaultChart.Series[i - 1].Points[j].Color = ColorTranslator.FromHtml(gGradinatStyleHexColorCode2);
                                    }
                                    else
                                    {
                                        ODefaultChart.Series[i - 1].Points[j].BackGradientStyle = (System.Web.UI.DataVisualization.Charting.GradientStyle)GradientStyle.IndexOf(gGradiantStyle2);
                                        ODefaultChart.Series[i - 1].Points[j].Color = ColorTranslator.FromHtml(gGradinatStyle1HexColorCode1);
                                        ODefaultChart.Series[i - 1].Points[j].Color = ColorTranslator.FromHtml(gGradinatStyle2HexColorCode2);
                                    }
                                }
                            }
                        }
                    }
                    #region Formating for Pie and Doughnut
                    // For Pie and Doughnut the first value column is summed so the label handler
                    // can show each slice as a share of the whole.
                    if (gGraphType == "Pie" || gGraphType == "Doughnut")
                    {
                        // Renaming column 1 gives the summing loop a fixed name to read whatever
                        // the original header was. Points are already bound, so the rename does
                        // not change what is drawn. Only column 1 is summed even if more value
                        // columns exist.
                        DtChart.Columns[1].ColumnName = "newName";
                        DtChart.AcceptChanges();

                        for (int i = 0; i < DtChart.Rows.Count; i++)
                        {
                            // dTotal is a field; GenerateChart resets it to zero before each chart
                            // is drawn.
                            dTotal = dTotal + Convert.ToDouble(DtChart.Rows[i]["newName"]);
                        }

                        // The handler is attached before SaveImage because labels are formatted
                        // while the image renders. It is attached only on this path, so other
                        // chart types keep raw values.
                        ODefaultChart.FormatNumber += new EventHandler<FormatNumberEventArgs>(DefaultChart_FormatNumber);
                    }
                    #endregion
                }
                catch (Exception ex)
                {
                    throw ex;
                }

                // The name combines the temp directory, "TempChart", a timestamp of day, month,
                // year, hours, minutes, seconds and milliseconds, and ".png". Two charts saved in
                // the same millisecond would therefore get the same path.
                sTempChartPath = OCommonVariables.OConfigDataList.TempDirectory + @"\TempChart" + DateTime.Now.ToString("ddMMyyyyHHmmssfff") + ".png";
                ODefaultChart.SaveImage(sTempChartPath, System.Web.UI.DataVisualization.Charting.ChartImageFormat.Png);
                return sTempChartPath;
            }
            catch (Exception ex)
            {
                // The stack trace is logged here before rethrowing, so the caller's log entry
                // carries only the message.
                OLogMessages.ErrorLog(ex.StackTrace.ToString(), ex);
                throw ex;
            }
            finally
            {
                // Only references are cleared. The chart object is not disposed here.
                colorsString = new string[0];
                ODefaultChart = null;
                ODefaultChartArea = null;
                ODefaultLegend = null;
                ODefaultSeries = null;

                ChartTypes = null;
                Dokings = null;
                GradientStyle = null;
                IntervalAutoModes = null;
                StringAlignment = null;
                MarkerStyle = null;
                sTempChartPath = string.Empty;
                OLogMessages.DebugLog("Complete DrawChart_Scenario generation.");
            }
        }

        /// <summary>
        /// This method Draws the temp scenario chart based on the datatable DtChart given in parameter and return the temp system.io.file path of the
        /// generated chart image.
        /// </summary>
        /// <param name="DtChart"></param>
        /// <returns>
        /// It will Draws the temp scenario chart based on the datatable DtChart given in parameter and return the temp system.io.file path of the
        /// generated chart image.
        /// </returns>

        private string DrawChart_WhatIf(DataTable DtChart)
        {
            // Same structure as the scenario routine. The differences are counters that colour and
            // dash series by column name, an X axis that accepts dates or numbers, and series
            // bound by column name instead of arrays.
            var colorsString = new string[0];
            System.Web.UI.DataVisualization.Charting.Chart ODefaultChart = null;
            System.Web.UI.DataVisualization.Charting.ChartArea ODefaultChartArea = null;
            System.Web.UI.DataVisualization.Charting.Legend ODefaultLegend = null;
            System.Web.UI.DataVisualization.Charting.Series ODefaultSeries = null;

            List<string> ChartTypes = null;
            List<string> Dokings = null;
            List<string> GradientStyle = null;
            List<string> IntervalAutoModes = null;
            List<string> StringAlignment = null;
            List<string> MarkerStyle = null;

            string sTempChartPath = string.Empty;

            //Additional for default Colors
            TemplateTagOperations OTmplateTagOperation = null;
            // Counts non-scenario columns to pick the next colour from the fixed list of ten.
            // After the tenth such column it reaches 10, matches no case, and later columns get no
            // explicit colour.
            int cSeries = 0;//for Default color selection
            // One counter per scenario number, each cycling 1 to 5 to give columns of the same
            // scenario the same colour but different dash patterns. Each starts at 1 independently
            // of the others.
            int cSeries1 = 1;// for scenario1
            int cSeries2 = 1;// for scenario2
            int cSeries3 = 1;// for scenario3
            int cSeries4 = 1;// for scenario4
            int cSeries5 = 1;// for scenario5
            int cSeries6 = 1;// for scenario6
            int cSeries7 = 1;// for scenario7
            int cSeries8 = 1;// for scenario8

            try
            {
                var ChartType = Enum.GetNames(typeof(System.Web.UI.DataVisualization.Charting.SeriesChartType));
                ChartTypes = new List<string>();
                ChartTypes = ChartType.ToList();

                var Docking = Enum.GetNames(typeof(System.Web.UI.DataVisualization.Charting.Docking));
                Dokings = new List<string>();
                Dokings = Docking.ToList();

                var GradientStyles = Enum.GetNames(typeof(System.Web.UI.DataVisualization.Charting.GradientStyle));
                GradientStyle = new List<string>();
                GradientStyle = GradientStyles.ToList();

                var IntervalAutoMode = Enum.GetNames(typeof(System.Web.UI.DataVisualization.Charting.IntervalAutoMode));
                IntervalAutoModes = new List<string>();
                IntervalAutoModes = IntervalAutoMode.ToList();

                var StringAlignments = Enum.GetNames(typeof(System.Drawing.StringAlignment));
                StringAlignment = new List<string>();
                StringAlignment = StringAlignments.ToList();

                var MarkerStyles = Enum.GetNames(typeof(System.Web.UI.DataVisualization.Charting.MarkerStyle));
                MarkerStyle = new List<string>();
                MarkerStyle = MarkerStyles.ToList();

                //Initialize plot area for the chart
                try
                {
                    ODefaultChart = new System.Web.UI.DataVisualization.Charting.Chart();
                    ODefaultChart.SuppressExceptions = true;
                    ODefaultChart.Palette = System.Web.UI.DataVisualization.Charting.ChartColorPalette.None;
                    colorsString = gGraphPaletteColor.Split(':');
                    Color[] colorsColor = new Color[colorsString.Length];
                    for (int iCol = 0; iCol < colorsString.Length; iCol++)
                    {
                        colorsColor[iCol] = ColorTranslator.FromHtml(colorsString[iCol]);
                    }
                    ODefaultChart.PaletteCustomColors = colorsColor;
                    ODefaultChart.BorderlineDashStyle = System.Web.UI.DataVisualization.Charting.ChartDashStyle.Solid;
                    ODefaultChart.BorderlineWidth = 1;
                    ODefaultChart.BorderlineColor = System.Drawing.Color.LightGray;

                    if (gIsVisbleGhraphTitle)
                    {
                        if (gGhraphTitle != "")
                            ODefaultChart.Titles.Add(gGhraphTitle);
                        else
                            ODefaultChart.Titles.Add(OCommonVariables.ODealLevelParameter.GraphTitle);//Modified due to what_if chart based on scenario
                    }
                    ODefaultChart.Height = gHeight;
                    ODefaultChart.Width = gWidth;
                    ODefaultChartArea = new System.Web.UI.DataVisualization.Charting.ChartArea();
                    ODefaultChartArea.Name = "DefaultChartArea";
                    ODefaultChartArea.AxisX.TitleForeColor = System.Drawing.Color.Black;
                    ODefaultChartArea.AxisY.TitleForeColor = System.Drawing.Color.Black;
                    ODefaultChartArea.AxisX.TitleFont = new System.Drawing.Font("Arial", 8, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
                    ODefaultChartArea.AxisY.TitleFont = new System.Drawing.Font("Arial", 8, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
                    ODefaultChartArea.AxisX.LabelStyle.Font = new System.Drawing.Font("Arial", 8, System.Drawing.FontStyle.Regular);
                    ODefaultChartArea.AxisY.LabelStyle.Font = new System.Drawing.Font("Arial", 8, System.Drawing.FontStyle.Regular);
                    ODefaultChartArea.AxisX.LabelStyle.Format = gXasisLableFormat;
                    ODefaultChartArea.AxisY.LabelStyle.Format = gYasisLableFormat;
                    // Automatic inner plot position with AlignmentStyles.All keeps the plot
                    // aligned to the chart area, and the transparent back colour lets the chart
                    // background show through.
                    ODefaultChartArea.InnerPlotPosition.Auto = true;
                    ODefaultChartArea.BackColor = System.Drawing.Color.Transparent;
                    ODefaultChartArea.AlignmentStyle = System.Web.UI.DataVisualization.Charting.AreaAlignmentStyles.All;
                    if (gXAxisLable != "")
                        ODefaultChartArea.AxisX.Title = gXAxisLable;
                    if (gYAxisLable != "")
                        ODefaultChartArea.AxisY.Title = gYAxisLable;
                    ODefaultChartArea.AxisX.IsStartedFromZero = gIsAxixStartingFromOrigin;
                    ODefaultChartArea.AxisY.IsStartedFromZero = gIsAxixStartingFromOrigin;
                    ODefaultChartArea.AxisX.MajorGrid.Enabled = gIsXAxisMajorGridEnabled;
                    ODefaultChartArea.AxisY.MajorGrid.Enabled = gIsYAxisMajorGridEnabled;
                    ODefaultChartArea.AxisX.MajorTickMark.Enabled = gIsXAxisMajorTickMaekEnabled;
                    ODefaultChartArea.AxisY.MajorTickMark.Enabled = gIsYAxisMajorTickMaekEnabled;
                    if (gIsXAxisIntervalAuto)
                        ODefaultChartArea.AxisX.IntervalAutoMode = (System.Web.UI.DataVisualization.Charting.IntervalAutoMode)IntervalAutoModes.IndexOf(gXAxisIntervalMode);
                    else
                        ODefaultChartArea.AxisX.Interval = gXAxisIntervalValue;
                    if (gIsYAxisIntervalAuto)
                        ODefaultChartArea.AxisX.IntervalAutoMode = (System.Web.UI.DataVisualization.Charting.IntervalAutoMode)IntervalAutoModes.IndexOf(gYAxisIntervalMode);
                    else
                        ODefaultChartArea.AxisY.Interval = gYAxisIntervalValue;
                    if (gIs3D)
                    {
                        ODefaultChartArea.Area3DStyle.Enable3D = gIs3D;
                        ODefaultChartArea.Area3DStyle.Inclination = g3DAngle;
                        ODefaultChartArea.Area3DStyle.Rotation = g3DRoatation;
                    }


                    ODefaultChart.ChartAreas.Add(ODefaultChartArea);

                    if (gIsLegend)
                    {
                        ODefaultLegend = new System.Web.UI.DataVisualization.Charting.Legend();
                        ODefaultLegend.Name = "DefaultLegend";
                        ODefaultLegend.LegendStyle = System.Web.UI.DataVisualization.Charting.LegendStyle.Table;
                        ODefaultLegend.TableStyle = System.Web.UI.DataVisualization.Charting.LegendTableStyle.Auto;

                        ODefaultLegend.Docking = (System.Web.UI.DataVisualization.Charting.Docking)Dokings.IndexOf(gLegendPosition);
                        ODefaultLegend.Alignment = (System.Drawing.StringAlignment)StringAlignment.IndexOf(gLegendStringAlignment);

                        ODefaultLegend.Font = new System.Drawing.Font("Arial", 8, System.Drawing.FontStyle.Regular);
                        ODefaultChart.Legends.Add(ODefaultLegend);
                    }

                    //Modified due to what_if chart based on scenario
                    OTmplateTagOperation = new TemplateTagOperations(OLogMessages, OCommonVariables);
                    if (OTmplateTagOperation.IsDate(DtChart.Rows[0][0].ToString()))
                        ODefaultChartArea.AxisX.Minimum = System.Convert.ToDateTime(DtChart.Rows[0][0].ToString()).ToOADate();
                    else
                        ODefaultChartArea.AxisX.Minimum = System.Convert.ToDouble(DtChart.Rows[0][0].ToString());

                    // The maximum is tested separately, so the first and last cells are each
                    // parsed according to their own text.
                    if (OTmplateTagOperation.IsDate(DtChart.Rows[DtChart.Rows.Count - 1][0].ToString()))
                        ODefaultChartArea.AxisX.Maximum = System.Convert.ToDateTime(DtChart.Rows[DtChart.Rows.Count - 1][0].ToString()).ToOADate();
                    else
                        ODefaultChartArea.AxisX.Maximum = System.Convert.ToDouble(DtChart.Rows[DtChart.Rows.Count - 1][0].ToString());

                    ODefaultChartArea.AxisX.LabelStyle.IsEndLabelVisible = true;
                    ODefaultChartArea.AxisX.LabelStyle.Font = new System.Drawing.Font("Arial", 8, System.Drawing.FontStyle.Regular);
                    ODefaultChartArea.AxisY.LabelStyle.Font = new System.Drawing.Font("Arial", 8, System.Drawing.FontStyle.Regular);

                    //Series defined as per series
                    //Additional logic for what_if colours
                    int iColsSub = DtChart.Columns.Count - 1;

                    // Series are added in column order starting at column 1, so series index i - 1
                    // matches column i in the gradient block further down.
                    for (int i = 0; i <= DtChart.Columns.Count - 1; i++)
                    {
                        #region Series
                        if (i == 0)
                        {
                        }
                        else
                        {
                            ODefaultSeries = new System.Web.UI.DataVisualization.Charting.Series();
                            ODefaultSeries.Name = DtChart.Columns[i].ToString();
                            ODefaultSeries.Font = new System.Drawing.Font("Arial", 8, System.Drawing.FontStyle.Regular);
                            //Avoid Date to Number Conversion in case of Date Data Type
                            ODefaultSeries.XValueType = System.Web.UI.DataVisualization.Charting.ChartValueType.Auto;
                            ODefaultSeries.YValueType = System.Web.UI.DataVisualization.Charting.ChartValueType.Auto;

                            // Only column names are recorded here. The points are created later
                            // when DataBind runs on the chart.
                            ODefaultSeries.XValueMember = DtChart.Columns[0].ToString();
                            ODefaultSeries.YValueMembers = DtChart.Columns[i].ToString();
                            ODefaultSeries.MarkerBorderWidth = gMarkerBorderWidth;
                            ODefaultSeries.MarkerStyle = (System.Web.UI.DataVisualization.Charting.MarkerStyle)MarkerStyle.IndexOf(gMarkerStyle);
                            ODefaultSeries.MarkerStep = gMarkerStep;
                            ODefaultSeries[gSeriesDrawingStyleControl] = gSeriesDrawingStyle;
                            ODefaultSeries[gSeriesLableStyleControl] = gSeriesLableStyle;
                            ODefaultSeries.SmartLabelStyle.Enabled = true;

                            if (gIsLegend)
                                ODefaultSeries.IsVisibleInLegend = true;

                            if (gGraphType == "Pie" || gGraphType == "Doughnut")
                                ODefaultSeries["DoughnutRadius"] = System.Convert.ToString(gPieDntRadious);

                            ODefaultSeries.ChartType = (SeriesChartType)ChartTypes.IndexOf(gGraphType);
                            ODefaultSeries.IsValueShownAsLabel = gIsSeriesValueShownAsLable;

                            if (gIsCombinational)
                            {
                                if (i == gCombinationalColIndex)
                                {
                                    ODefaultSeries.ChartType = (SeriesChartType)ChartTypes.IndexOf(gCombinationalChangedType);
                                }
                            }

                            //Added for what_if color
                            if (i > iColsSub)//Additional Columns
                            {
                                ODefaultSeries.BorderWidth = 1;
                                ODefaultSeries.MarkerStep = 1;
                                ODefaultSeries.MarkerSize = 1;
                                ODefaultSeries.MarkerStyle = System.Web.UI.DataVisualization.Charting.MarkerStyle.Square;
                                ODefaultSeries.LabelBorderDashStyle = System.Web.UI.DataVisualization.Charting.ChartDashStyle.Dash;
                            }

                            // The upper-cased name is matched by prefix. A column without the
                            // SCENARIO prefix falls to the default colour list.
                            if (DtChart.Columns[i].ColumnName.ToString().ToUpper().StartsWith("SCENARIO"))
                            {
                                #region Scenario_1
                                // Prefix matching means a column called SCENARIO1_UP or SCENARIO10
                                // also counts as scenario 1 and takes its colour and dash cycle.
                                if (DtChart.Columns[i].ColumnName.ToString().ToUpper().StartsWith("SCENARIO1"))//scenario 1 colour
                                {
                                    ODefaultSeries.Color = System.Drawing.Color.Violet;
                                    // Successive scenario 1 columns step through Dash, Solid,
                                    // DashDot, DashDotDot and Dot, then start over. Three such
                                    // columns get Dash, Solid and DashDot, and a sixth gets Dash
                                    // again.
                                    switch (cSeries1)
                                    {
                                        case 1:
                                            ODefaultSeries.BorderWidth = 1;
                                            // Each dash case also sets its own MarkerStep (32, 8,
                                            // 16 or 24). With MarkerStyle None, only the step
                                            // changes and no markers are drawn.
                                            ODefaultSeries.MarkerStep = 32;
                                            ODefaultSeries.MarkerSize = 2;
                                            ODefaultSeries.MarkerStyle = System.Web.UI.DataVisualization.Charting.MarkerStyle.None;
                                            ODefaultSeries.BorderDashStyle = System.Web.UI.DataVisualization.Charting.ChartDashStyle.Dash;
                                            cSeries1++;
                                            break;
                                        // The Solid case leaves MarkerStep at the configured
                                        // gMarkerStep set earlier in the loop.
                                        case 2:
                                            ODefaultSeries.BorderWidth = 1;
                                            ODefaultSeries.MarkerSize = 2;
                                            ODefaultSeries.MarkerStyle = System.Web.UI.DataVisualization.Charting.MarkerStyle.None;
                                            ODefaultSeries.BorderDashStyle = System.Web.UI.DataVisualization.Charting.ChartDashStyle.Solid;
                                            cSeries1++;
                                            break;
                                        case 3:
                                            ODefaultSeries.BorderWidth = 1;
                                            ODefaultSeries.MarkerStep = 8;
                                            ODefaultSeries.MarkerSize = 2;
                                            ODefaultSeries.MarkerStyle = System.Web.UI.DataVisualization.Charting.MarkerStyle.None;
                                            ODefaultSeries.BorderDashStyle = System.Web.UI.DataVisualization.Charting.ChartDashStyle.DashDot;
                                            cSeries1++;
                                            break;
                                        case 4:
                                            ODefaultSeries.BorderWidth = 1;
                                            ODefaultSeries.MarkerStep = 16;
                                            ODefaultSeries.MarkerSize = 2;
                                            ODefaultSeries.MarkerStyle = System.Web.UI.DataVisualization.Charting.MarkerStyle.None;
                                            ODefaultSeries.BorderDashStyle = System.Web.UI.DataVisualization.Charting.ChartDashStyle.DashDotDot;
                                            cSeries1++;
                                            break;
                                        case 5:
                                            ODefaultSeries.BorderWidth = 1;
                                            ODefaultSeries.MarkerStep = 24;
                                            ODefaultSeries.MarkerSize = 2;
                                            ODefaultSeries.MarkerStyle = System.Web.UI.DataVisualization.Charting.MarkerStyle.None;
                                            ODefaultSeries.BorderDashStyle = System.Web.UI.DataVisualization.Charting.ChartDashStyle.Dot;
                                            // Resetting to 1 after the fifth column restarts the
                                            // dash cycle.
                                            cSeries1 = 1;
                                            break;
                                    }
                                }
                                #endregion
                                #region Scenario_2
                                else if (DtChart.Columns[i].ColumnName.ToString().ToUpper().StartsWith("SCENARIO2"))//scenario 2 colour
                                {
                                    ODefaultSeries.Color = System.Drawing.Color.Indigo;
                                    // Scenario 2 uses the same five-step dash cycle with its own
                                    // counter, so its first column gets Dash even if several
                                    // scenario 1 columns came before it.
                                    switch (cSeries2)
                                    {
                                        case 1:
                                            ODefaultSeries.BorderWidth = 1;
                                            ODefaultSeries.MarkerStep = 32;
                                            ODefaultSeries.MarkerSize = 2;
                                            ODefaultSeries.MarkerStyle = System.Web.UI.DataVisualization.Charting.MarkerStyle.None;
                                            ODefaultSeries.BorderDashStyle = System.Web.UI.DataVisualization.Charting.ChartDashStyle.Dash;
                                            cSeries2++;
                                            break;
                                        case 2:
                                            ODefaultSeries.BorderWidth = 1;
                                            ODefaultSeries.MarkerSize = 2;
                                            ODefaultSeries.MarkerStyle = System.Web.UI.DataVisualization.Charting.MarkerStyle.None;
                                            ODefaultSeries.BorderDashStyle = System.Web.UI.DataVisualization.Charting.ChartDashStyle.Solid;
                                            cSeries2++;
                                            break;
                                        case 3:
                                            ODefaultSeries.BorderWidth = 1;
                                            ODefaultSeries.MarkerStep = 8;
                                            ODefaultSeries.MarkerSize = 2;
                                            ODefaultSeries.MarkerStyle = System.Web.UI.DataVisualization.Charting.MarkerStyle.None;
                                            ODefaultSeries.BorderDashStyle = System.Web.UI.DataVisualization.Charting.ChartDashStyle.DashDot;
                                            cSeries2++;
                                            break;
                                        case 4:
                                            ODefaultSeries.BorderWidth = 1;
                                            ODefaultSeries.MarkerStep = 16;
                                            ODefaultSeries.MarkerSize = 2;
                                            ODefaultSeries.MarkerStyle = System.Web.UI.DataVisualization.Charting.MarkerStyle.None;
                                            ODefaultSeries.BorderDashStyle = System.Web.UI.DataVisualization.Charting.ChartDashStyle.DashDotDot;
                                            cSeries2++;
                                            break;
                                        case 5:
                                            ODefaultSeries.BorderWidth = 1;
                                            ODefaultSeries.MarkerStep = 24;
                                            ODefaultSeries.MarkerSize = 2;
                                            ODefaultSeries.MarkerStyle = System.Web.UI.DataVisualization.Charting.MarkerStyle.None;
                                            ODefaultSeries.BorderDashStyle = System.Web.UI.DataVisualization.Charting.ChartDashStyle.Dot;
                                            cSeries2 = 1;
                                            break;
                                    }
                                }
                                #endregion
                                #region Scenario_3
                                else if (DtChart.Columns[i].ColumnName.ToString().ToUpper().StartsWith("SCENARIO3"))//scenario 3 colour
                                {
                                    ODefaultSeries.Color = System.Drawing.Color.Blue;
                                    // Scenario 3 uses the same dash cycle, independent of the
                                    // other scenarios, with Blue as its colour.
                                    switch (cSeries3)
                                    {
                                        case 1:
                                            ODefaultSeries.BorderWidth = 1;
                                            ODefaultSeries.MarkerStep = 32;
                                            ODefaultSeries.MarkerSize = 2;
                                            ODefaultSeries.MarkerStyle = System.Web.UI.DataVisualization.Charting.MarkerStyle.None;
                                            ODefaultSeries.BorderDashStyle = System.Web.UI.DataVisualization.Charting.ChartDashStyle.Dash;
                                            cSeries3++;
                                            break;
                                        case 2:
                                            ODefaultSeries.BorderWidth = 1;
                                            ODefaultSeries.MarkerSize = 2;
                                            ODefaultSeries.MarkerStyle = System.Web.UI.DataVisualization.Charting.MarkerStyle.None;
                                            ODefaultSeries.BorderDashStyle = System.Web.UI.DataVisualization.Charting.ChartDashStyle.Solid;
                                            cSeries3++;
                                            break;
                                        case 3:
                                            ODefaultSeries.BorderWidth = 1;
                                            ODefaultSeries.MarkerStep = 8;
                                            ODefaultSeries.MarkerSize = 2;
                                            ODefaultSeries.MarkerStyle = System.Web.UI.DataVisualization.Charting.MarkerStyle.None;
                                            ODefaultSeries.BorderDashStyle = System.Web.UI.DataVisualization.Charting.ChartDashStyle.DashDot;
                                            cSeries3++;
                                            break;
                                        case 4:
                                            ODefaultSeries.BorderWidth = 1;
                                            ODefaultSeries.MarkerStep = 16;
                                            ODefaultSeries.MarkerSize = 2;
                                            ODefaultSeries.MarkerStyle = System.Web.UI.DataVisualization.Charting.MarkerStyle.None;
                                            ODefaultSeries.BorderDashStyle = System.Web.UI.DataVisualization.Charting.ChartDashStyle.DashDotDot;
                                            cSeries3++;
                                            break;
                                        case 5:
                                            ODefaultSeries.BorderWidth = 1;
                                            ODefaultSeries.MarkerStep = 24;
                                            ODefaultSeries.MarkerSize = 2;
                                            ODefaultSeries.MarkerStyle = System.Web.UI.DataVisualization.Charting.MarkerStyle.None;
                                            ODefaultSeries.BorderDashStyle = System.Web.UI.DataVisualization.Charting.ChartDashStyle.Dot;
                                            cSeries3 = 1;
                                            break;
                                    }
                                }
                                #endregion
                                #region Scenario_4
                                else if (DtChart.Columns[i].ColumnName.ToString().ToUpper().StartsWith("SCENARIO4"))//scenario 4 colour
                                {
                                    ODefaultSeries.Color = System.Drawing.Color.Green;
                                    // Scenario 4 uses the same dash cycle with its own counter and
                                    // the colour Green.
                                    switch (cSeries4)
                                    {
                                        case 1:
                                            ODefaultSeries.BorderWidth = 1;
                                            ODefaultSeries.MarkerStep = 32;
                                            ODefaultSeries.MarkerSize = 2;
                                            ODefaultSeries.MarkerStyle = System.Web.UI.DataVisualization.Charting.MarkerStyle.None;
                                            ODefaultSeries.BorderDashStyle = System.Web.UI.DataVisualization.Charting.ChartDashStyle.Dash;
                                            cSeries4++;
                                            break;
                                        case 2:
                                            ODefaultSeries.BorderWidth = 1;
                                            ODefaultSeries.MarkerSize = 2;
                                            ODefaultSeries.MarkerStyle = System.Web.UI.DataVisualization.Charting.MarkerStyle.None;
                                            ODefaultSeries.BorderDashStyle = System.Web.UI.DataVisualization.Charting.ChartDashStyle.Solid;
                                            cSeries4++;
                                            break;
                                        case 3:
                                            ODefaultSeries.BorderWidth = 1;
                                            ODefaultSeries.MarkerStep = 8;
                                            ODefaultSeries.MarkerSize = 2;
                                            ODefaultSeries.MarkerStyle = System.Web.UI.DataVisualization.Charting.MarkerStyle.None;
                                            ODefaultSeries.BorderDashStyle = System.Web.UI.DataVisualization.Charting.ChartDashStyle.DashDot;
                                            cSeries4++;
                                            break;
                                        case 4:
                                            ODefaultSeries.BorderWidth = 1;
                                            ODefaultSeries.MarkerStep = 16;
                                            ODefaultSeries.MarkerSize = 2;
                                            ODefaultSeries.MarkerStyle = System.Web.UI.DataVisualization.Charting.MarkerStyle.None;
                                            ODefaultSeries.BorderDashStyle = System.Web.UI.DataVisualization.Charting.ChartDashStyle.DashDotDot;
                                            cSeries4++;
                                            break;
                                        case 5:
                                            ODefaultSeries.BorderWidth = 1;
                                            ODefaultSeries.MarkerStep = 24;
                                            ODefaultSeries.MarkerSize = 2;
                                            ODefaultSeries.MarkerStyle = System.Web.UI.DataVisualization.Charting.MarkerStyle.None;
                                            ODefaultSeries.BorderDashStyle = System.Web.UI.DataVisualization.Charting.ChartDashStyle.Dot;
                                            cSeries4 = 1;
                                            break;
                                    }
                                }
                                #endregion
                                #region Scenario_5
                                else if (DtChart.Columns[i].ColumnName.ToString().ToUpper().StartsWith("SCENARIO5"))//scenario 5 colour
                                {
                                    ODefaultSeries.Color = System.Drawing.Color.Yellow;
                                    // Scenario 5 uses the same dash cycle with its own counter and
                                    // the colour Yellow.
                                    switch (cSeries5)
                                    {
                                        case 1:
                                            ODefaultSeries.BorderWidth = 1;
                                            ODefaultSeries.MarkerStep = 32;
                                            ODefaultSeries.MarkerSize = 2;
                                            ODefaultSeries.MarkerStyle = System.Web.UI.DataVisualization.Charting.MarkerStyle.None;
                                            ODefaultSeries.BorderDashStyle = System.Web.UI.DataVisualization.Charting.ChartDashStyle.Dash;
                                            cSeries5++;
                                            break;
                                        case 2:
                                            ODefaultSeries.BorderWidth = 1;
                                            ODefaultSeries.MarkerSize = 2;
                                            ODefaultSeries.MarkerStyle = System.Web.UI.DataVisualization.Charting.MarkerStyle.None;
                                            ODefaultSeries.BorderDashStyle = System.Web.UI.DataVisualization.Charting.ChartDashStyle.Solid;
                                            cSeries5++;
                                            break;
                                        case 3:
                                            ODefaultSeries.BorderWidth = 1;
                                            ODefaultSeries.MarkerStep = 8;
                                            ODefaultSeries.MarkerSize = 2;
                                            ODefaultSeries.MarkerStyle = System.Web.UI.DataVisualization.Charting.MarkerStyle.None;
                                            ODefaultSeries.BorderDashStyle = System.Web.UI.DataVisualization.Charting.ChartDashStyle.DashDot;
                                            cSeries5++;
                                            break;
                                        case 4:
                                            ODefaultSeries.BorderWidth = 1;
                                            ODefaultSeries.MarkerStep = 16;
                                            ODefaultSeries.MarkerSize = 2;
                                            ODefaultSeries.MarkerStyle = System.Web.UI.DataVisualization.Charting.MarkerStyle.None;
                                            ODefaultSeries.BorderDashStyle = System.Web.UI.DataVisualization.Charting.ChartDashStyle.DashDotDot;
                                            cSeries5++;
                                            break;
                                        case 5:
                                            ODefaultSeries.BorderWidth = 1;
                                            ODefaultSeries.MarkerStep = 24;
                                            ODefaultSeries.MarkerSize = 2;
                                            ODefaultSeries.MarkerStyle = System.Web.UI.DataVisualization.Charting.MarkerStyle.None;
                                            ODefaultSeries.BorderDashStyle = System.Web.UI.DataVisualization.Charting.ChartDashStyle.Dot;
                                            cSeries5 = 1;
                                            break;
                                    }
                                }
                                #endregion
                                #region Scenario_6
                                else if (DtChart.Columns[i].ColumnName.ToString().ToUpper().StartsWith("SCENARIO6"))//scenario 6 colour
                                {
                                    ODefaultSeries.Color = System.Drawing.Color.Orange;
                                    // Scenario 6 uses the same dash cycle with its own counter and
                                    // the colour Orange.
                                    switch (cSeries6)
                                    {
                                        case 1:
                                            ODefaultSeries.BorderWidth = 1;
                                            ODefaultSeries.MarkerStep = 32;
                                            ODefaultSeries.MarkerSize = 2;
                                            ODefaultSeries.MarkerStyle = System.Web.UI.DataVisualization.Charting.MarkerStyle.None;
                                            ODefaultSeries.BorderDashStyle = System.Web.UI.DataVisualization.Charting.ChartDashStyle.Dash;
                                            cSeries6++;
                                            break;
                                        case 2:
                                            ODefaultSeries.BorderWidth = 1;
                                            ODefaultSeries.MarkerSize = 2;
                                            ODefaultSeries.MarkerStyle = System.Web.UI.DataVisualization.Charting.MarkerStyle.None;
                                            ODefaultSeries.BorderDashStyle = System.Web.UI.DataVisualization.Charting.ChartDashStyle.Solid;
                                            cSeries6++;
                                            break;
                                        case 3:
                                            ODefaultSeries.BorderWidth = 1;
                                            ODefaultSeries.MarkerStep = 8;
                                            ODefaultSeries.MarkerSize = 2;
                                            ODefaultSeries.MarkerStyle = System.Web.UI.DataVisualization.Charting.MarkerStyle.None;
                                            ODefaultSeries.BorderDashStyle = System.Web.UI.DataVisualization.Charting.ChartDashStyle.DashDot;
                                            cSeries6++;
                                            break;
                                        case 4:
                                            ODefaultSeries.BorderWidth = 1;
                                            ODefaultSeries.MarkerStep = 16;
                                            ODefaultSeries.MarkerSize = 2;
                                            ODefaultSeries.MarkerStyle = System.Web.UI.DataVisualization.Charting.MarkerStyle.None;
                                            ODefaultSeries.BorderDashStyle = System.Web.UI.DataVisualization.Charting.ChartDashStyle.DashDotDot;
                                            cSeries6++;
                                            break;
                                        case 5:
                                            ODefaultSeries.BorderWidth = 1;
                                            ODefaultSeries.MarkerStep = 24;
                                            ODefaultSeries.MarkerSize = 2;
                                            ODefaultSeries.MarkerStyle = System.Web.UI.DataVisualization.Charting.MarkerStyle.None;
                                            ODefaultSeries.BorderDashStyle = System.Web.UI.DataVisualization.Charting.ChartDashStyle.Dot;
                                            cSeries6 = 1;
                                            break;
                                    }
                                }
                                #endregion
                                #region Scenario_7
                                else if (DtChart.Columns[i].ColumnName.ToString().ToUpper().StartsWith("SCENARIO7"))//scenario 7 colour
                                {
                                    ODefaultSeries.Color = System.Drawing.Color.Red;
                                    // Scenario 7 uses the same dash cycle with its own counter and
                                    // the colour Red.
                                    switch (cSeries7)
                                    {
                                        case 1:
                                            ODefaultSeries.BorderWidth = 1;
                                            ODefaultSeries.MarkerStep = 32;
                                            ODefaultSeries.MarkerSize = 2;
                                            ODefaultSeries.MarkerStyle = System.Web.UI.DataVisualization.Charting.MarkerStyle.None;
                                            ODefaultSeries.BorderDashStyle = System.Web.UI.DataVisualization.Charting.ChartDashStyle.Dash;
                                            cSeries7++;
                                            break;
                                        case 2:
                                            ODefaultSeries.BorderWidth = 1;
                                            ODefaultSeries.MarkerSize = 2;
                                            ODefaultSeries.MarkerStyle = System.Web.UI.DataVisualization.Charting.MarkerStyle.None;
                                            ODefaultSeries.BorderDashStyle = System.Web.UI.DataVisualization.Charting.ChartDashStyle.Solid;
                                            cSeries7++;
                                            break;
                                        case 3:
                                            ODefaultSeries.BorderWidth = 1;
                                            ODefaultSeries.MarkerStep = 8;
                                            ODefaultSeries.MarkerSize = 2;
                                            ODefaultSeries.MarkerStyle = System.Web.UI.DataVisualization.Charting.MarkerStyle.None;
                                            ODefaultSeries.BorderDashStyle = System.Web.UI.DataVisualization.Charting.ChartDashStyle.DashDot;
                                            cSeries7++;
                                            break;
                                        case 4:
                                            ODefaultSeries.BorderWidth = 1;
                                            ODefaultSeries.MarkerStep = 16;
                                            ODefaultSeries.MarkerSize = 2;
                                            ODefaultSeries.MarkerStyle = System.Web.UI.DataVisualization.Charting.MarkerStyle.None;
                                            ODefaultSeries.BorderDashStyle = System.Web.UI.DataVisualization.Charting.ChartDashStyle.DashDotDot;
                                            cSeries7++;
                                            break;
                                        case 5:
                                            ODefaultSeries.BorderWidth = 1;
                                            ODefaultSeries.MarkerStep = 24;
                                            ODefaultSeries.MarkerSize = 2;
                                            ODefaultSeries.MarkerStyle = System.Web.UI.DataVisualization.Charting.MarkerStyle.None;
                                            ODefaultSeries.BorderDashStyle = System.Web.UI.DataVisualization.Charting.ChartDashStyle.Dot;
                                            cSeries7 = 1;
                                            break;
                                    }
                                }
                                #endregion
                                #region Scenario_8
                                else if (DtChart.Columns[i].ColumnName.ToString().ToUpper().StartsWith("SCENARIO8"))//scenario 8 colour
                                {
                                    ODefaultSeries.Color = System.Drawing.Color.Black;
                                    // Scenario 8 uses the same dash cycle with its own counter and
                                    // the colour Black. A name such as SCENARIO9 matches none of
                                    // the eight branches and keeps no explicit colour or dash
                                    // style from this block.
                                    switch (cSeries8)
                                    {
                                        case 1:
                                            ODefaultSeries.BorderWidth = 1;
                                            ODefaultSeries.MarkerStep = 32;
                                            ODefaultSeries.MarkerSize = 2;
                                            ODefaultSeries.MarkerStyle = System.Web.UI.DataVisualization.Charting.MarkerStyle.None;
                                            ODefaultSeries.BorderDashStyle = System.Web.UI.DataVisualization.Charting.ChartDashStyle.Dash;
                                            cSeries8++;
                                            break;
                                        case 2:
                                            ODefaultSeries.BorderWidth = 1;
                                            ODefaultSeries.MarkerSize = 2;
                                            ODefaultSeries.MarkerStyle = System.Web.UI.DataVisualization.Charting.MarkerStyle.None;
                                            ODefaultSeries.BorderDashStyle = System.Web.UI.DataVisualization.Charting.ChartDashStyle.Solid;
                                            cSeries8++;
                                            break;
                                        case 3:
                                            ODefaultSeries.BorderWidth = 1;
                                            ODefaultSeries.MarkerStep = 8;
                                            ODefaultSeries.MarkerSize = 2;
                                            ODefaultSeries.MarkerStyle = System.Web.UI.DataVisualization.Charting.MarkerStyle.None;
                                            ODefaultSeries.BorderDashStyle = System.Web.UI.DataVisualization.Charting.ChartDashStyle.DashDot;
                                            cSeries8++;
                                            break;
                                        case 4:
                                            ODefaultSeries.BorderWidth = 1;
                                            ODefaultSeries.MarkerStep = 16;
                                            ODefaultSeries.MarkerSize = 2;
                                            ODefaultSeries.MarkerStyle = System.Web.UI.DataVisualization.Charting.MarkerStyle.None;
                                            ODefaultSeries.BorderDashStyle = System.Web.UI.DataVisualization.Charting.ChartDashStyle.DashDotDot;
                                            cSeries8++;
                                            break;
                                        case 5:
                                            ODefaultSeries.BorderWidth = 1;
                                            ODefaultSeries.MarkerStep = 24;
                                            ODefaultSeries.MarkerSize = 2;
                                            ODefaultSeries.MarkerStyle = System.Web.UI.DataVisualization.Charting.MarkerStyle.None;
                                            ODefaultSeries.BorderDashStyle = System.Web.UI.DataVisualization.Charting.ChartDashStyle.Dot;
                                            cSeries8 = 1;
                                            break;
                                    }
                                }
                                #endregion

                            }
                            else
                            {
                                //Default : Underlying Colours
                                switch(cSeries)
                                {
                                    // Non-scenario columns take colours in this order, one per
                                    // column. Teal appears at positions 1 and 7, so the second and
                                    // eighth such columns share a colour.
                                    case 0:
                                        ODefaultSeries.Color = System.Drawing.Color.DeepPink;
                                        cSeries++;
                                        break;
                                    case 1:
                                        ODefaultSeries.Color = System.Drawing.Color.Teal;
                                        cSeries++;
                                        break;
                                    case 2:
                                        ODefaultSeries.Color = System.Drawing.Color.YellowGreen;
                                        cSeries++;
                                        break;
                                    case 3:
                                        ODefaultSeries.Color = System.Drawing.Color.Brown;
                                        cSeries++;
                                        break;
                                    case 4:
                                        ODefaultSeries.Color = System.Drawing.Color.SaddleBrown;
                                        cSeries++;
                                        break;
                                    case 5:
                                        ODefaultSeries.Color = System.Drawing.Color.Magenta;
                                        cSeries++;
                                        break;
                                    case 6:
                                        ODefaultSeries.Color = System.Drawing.Color.Crimson;
                                        cSeries++;
                                        break;
                                    case 7:
                                        ODefaultSeries.Color = System.Drawing.Color.Teal;
                                        cSeries++;
                                        break;
                                    case 8:
                                        ODefaultSeries.Color = System.Drawing.Color.DarkSlateBlue;
                                        cSeries++;
                                        break;
                                    case 9:
                                        ODefaultSeries.Color = System.Drawing.Color.RoyalBlue;
                                        cSeries++;
                                        break;
                                }
                                // Non-scenario columns are always drawn solid, whatever their
                                // position in the colour list.
                                ODefaultSeries.BorderDashStyle = System.Web.UI.DataVisualization.Charting.ChartDashStyle.Solid;
                            }
                            // Every series ends with a border width of 1, whatever the cases above
                            // set.
                            ODefaultSeries.BorderWidth = 1;//For Curve Thickness

                            ODefaultChart.Series.Add(ODefaultSeries);
                        }
                        #endregion
                    }

                    // Binding here fills each series from the column names recorded in
                    // XValueMember and YValueMembers, giving one point per row.
                    ODefaultChart.DataSource = DtChart;
                    ODefaultChart.DataBind();

                    #region Exploded
                    if (gIsExploded)
                    {
                        // As in the other routines, ODefaultSeries is the last series built, so
                        // the listed point indexes refer to its points.
                        string[] ExplodedPoints = gExplodedPoints.Split(',');
                        for (int iEP = 0; iEP < ExplodedPoints.Length; iEP++)
                            ODefaultSeries.Points[System.Convert.ToInt32(ExplodedPoints[iEP])]["Exploded"] = "true";
                    }
                    #endregion
                    //It is only for special cases:UnderlyingGrp should show green if number is positive.
                    #region Gradiant
                    if (gIsGradiant)
                    {
                        for (int i = 0; i < DtChart.Columns.Count; i++)
                        {
                            if (i == 0)
                            {
                            }
                            else
                            {
                                for (int j = 0; j < DtChart.Rows.Count; j++)
                                {
                                    // A value that rounds to 0 or above takes style 1. The whole
                                    // cell goes through Convert.ToInt32, so non-numeric text makes
                                    // the chart fail.
                                    if (System.Convert.ToInt32(DtChart.Rows[j][i]) >= 0)
                                    {
                                        ODefaultChart.Series[i - 1].Points[j].BackGradientStyle = (System.Web.UI.DataVisualization.Charting.GradientStyle)GradientStyle.IndexOf(gGradiantStyle1);
                                        ODefaultChart.Series[i - 1].Points[j].Color = ColorTranslator.FromHtml(gGradinatStyleHexColorCode1);
                                        ODefaultChart.Series[i - 1].Points[j].Color = ColorTranslator.FromHtml(gGradinatStyleHexColorCode2);
                                    }
                                    else
                                    {
                                        ODefaultChart.Series[i - 1].Points[j].BackGradientStyle = (System.Web.UI.DataVisualization.Charting.GradientStyle)GradientStyle.IndexOf(gGradiantStyle2);
                                        ODefaultChart.Series[i - 1].Points[j].Color = ColorTranslator.FromHtml(gGradinatStyle1HexColorCode1);
                                        ODefaultChart.Series[i - 1].Points[j].Color = ColorTranslator.FromHtml(gGradinatStyle2HexColorCode2);
                                    }
                                }
                            }
                        }
                    }
                    #endregion
                    #region Formating for Pie and Doughnut
                    // This is the same percentage preparation as in the scenario routine. It sums
                    // only the first value column under its temporary name.
                    if (gGraphType == "Pie" || gGraphType == "Doughnut")
                    {
                        DtChart.Columns[1].ColumnName = "newName";
                        DtChart.AcceptChanges();

                        for (int i = 0; i < DtChart.Rows.Count; i++)
                        {
                            dTotal = dTotal + Convert.ToDouble(DtChart.Rows[i]["newName"]);
                        }

                        ODefaultChart.FormatNumber += new EventHandler<FormatNumberEventArgs>(DefaultChart_FormatNumber);
                    }
                    #endregion
                }
                catch (Exception ex)
                {
                    throw ex;
                }

                // This uses the same timestamped naming as the other routines. The caller deletes
                // the file after inserting it, except on the share chart path.
                sTempChartPath = OCommonVariables.OConfigDataList.TempDirectory + @"\TempChart" + DateTime.Now.ToString("ddMMyyyyHHmmssfff") + ".png";
                ODefaultChart.SaveImage(sTempChartPath, System.Web.UI.DataVisualization.Charting.ChartImageFormat.Png);
                return sTempChartPath;
            }
            catch (Exception ex)
            {
                // Unlike the other two routines, this one rethrows without logging the stack trace
                // first.
                throw ex;
            }
            finally
            {
                colorsString = new string[0];
                ODefaultChart = null;
                ODefaultChartArea = null;
                ODefaultLegend = null;
                ODefaultSeries = null;

                ChartTypes = null;
                Dokings = null;
                GradientStyle = null;
                IntervalAutoModes = null;
                StringAlignment = null;
                MarkerStyle = null;
                sTempChartPath = string.Empty;
                OTmplateTagOperation = null;
            }
        }

        /// <summary>
        /// This method Draws the temp underlying chart based on the datatable DtChart given in parameter and return the temp system.io.file path of the
        /// generated chart image.
        /// </summary>
        /// <param name="DtChart"></param>
        /// <returns>
        /// It will Draws the temp underlying chart based on the datatable DtChart given in parameter and return the temp system.io.file path of the
        /// generated chart image.
        /// </returns>

        private string DrawChart(DataTable DtChart)
        {
            // This is the general routine for simulation and ordinary bookmarks. It sets no axis
            // range or label angle, so the chart scales the X axis from the bound data.
            var colorsString = new string[0];
            System.Web.UI.DataVisualization.Charting.Chart ODefaultChart = null;
            System.Web.UI.DataVisualization.Charting.ChartArea ODefaultChartArea = null;
            System.Web.UI.DataVisualization.Charting.Legend ODefaultLegend = null;
            System.Web.UI.DataVisualization.Charting.Series ODefaultSeries = null;

            List<string> ChartTypes = null;
            List<string> Dokings = null;
            List<string> GradientStyle = null;
            List<string> IntervalAutoModes = null;
            List<string> StringAlignment = null;
            List<string> MarkerStyle = null;

            string sTempChartPath = string.Empty;

            try
            {
                var ChartType = Enum.GetNames(typeof(System.Web.UI.DataVisualization.Charting.SeriesChartType));
                ChartTypes = new List<string>();
                ChartTypes = ChartType.ToList();

                var Docking = Enum.GetNames(typeof(System.Web.UI.DataVisualization.Charting.Docking));
                Dokings = new List<string>();
                Dokings = Docking.ToList();

                var GradientStyles = Enum.GetNames(typeof(System.Web.UI.DataVisualization.Charting.GradientStyle));
                GradientStyle = new List<string>();
                GradientStyle = GradientStyles.ToList();

                var IntervalAutoMode = Enum.GetNames(typeof(System.Web.UI.DataVisualization.Charting.IntervalAutoMode));
                IntervalAutoModes = new List<string>();
                IntervalAutoModes = IntervalAutoMode.ToList();

                var StringAlignments = Enum.GetNames(typeof(System.Drawing.StringAlignment));
                StringAlignment = new List<string>();
                StringAlignment = StringAlignments.ToList();

                var MarkerStyles = Enum.GetNames(typeof(System.Web.UI.DataVisualization.Charting.MarkerStyle));
                MarkerStyle = new List<string>();
                MarkerStyle = MarkerStyles.ToList();

                //Initialize plot area for the chart
                try
                {
                    // Logging the configured type helps trace charts whose type name did not match
                    // a SeriesChartType name.
                    OLogMessages.DebugLog("Start DrawChart generation.");
                    OLogMessages.DebugLog("gGraphType : " + gGraphType);

                    ODefaultChart = new System.Web.UI.DataVisualization.Charting.Chart();
                    ODefaultChart.SuppressExceptions = true;
                    ODefaultChart.Palette = System.Web.UI.DataVisualization.Charting.ChartColorPalette.None;
                    colorsString = gGraphPaletteColor.Split(':');
                    Color[] colorsColor = new Color[colorsString.Length];
                    for (int iCol = 0; iCol < colorsString.Length; iCol++)
                    {
                        colorsColor[iCol] = ColorTranslator.FromHtml(colorsString[iCol]);
                    }
                    ODefaultChart.PaletteCustomColors = colorsColor;
                    ODefaultChart.BorderlineDashStyle = System.Web.UI.DataVisualization.Charting.ChartDashStyle.Solid;
                    ODefaultChart.BorderlineWidth = 1;
                    ODefaultChart.BorderlineColor = System.Drawing.Color.Gray;

                    if (gIsVisbleGhraphTitle)
                    {
                        if (gGhraphTitle != "")
                            ODefaultChart.Titles.Add(gGhraphTitle);
                        else
                            ODefaultChart.Titles.Add(DtChart.Columns[0].ColumnName);
                    }
                    ODefaultChart.Height = gHeight;
                    ODefaultChart.Width = gWidth;
                    ODefaultChartArea = new System.Web.UI.DataVisualization.Charting.ChartArea();
                    ODefaultChartArea.Name = "DefaultChartArea";
                    ODefaultChartArea.AxisX.TitleForeColor = System.Drawing.Color.Black;
                    ODefaultChartArea.AxisY.TitleForeColor = System.Drawing.Color.Black;
                    ODefaultChartArea.AxisX.TitleFont = new System.Drawing.Font("Arial", 8, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
                    ODefaultChartArea.AxisY.TitleFont = new System.Drawing.Font("Arial", 8, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
                    ODefaultChartArea.AxisX.LabelStyle.Font = new System.Drawing.Font("Arial", 8, System.Drawing.FontStyle.Regular);
                    ODefaultChartArea.AxisY.LabelStyle.Font = new System.Drawing.Font("Arial", 8, System.Drawing.FontStyle.Regular);
                    ODefaultChartArea.AxisX.LabelStyle.Format = gXasisLableFormat;
                    ODefaultChartArea.AxisY.LabelStyle.Format = gYasisLableFormat;
                    if (!string.IsNullOrEmpty(gXAxisLable) && !string.IsNullOrWhiteSpace(gXAxisLable))
                        ODefaultChartArea.AxisX.Title = gXAxisLable;
                    if (!string.IsNullOrEmpty(gYAxisLable) && !string.IsNullOrWhiteSpace(gYAxisLable))
                        ODefaultChartArea.AxisY.Title = gYAxisLable;
                    // These unconditional assignments follow the guarded ones, so the axis titles
                    // always equal the configured labels, including an empty or blank label.
                    ODefaultChartArea.AxisX.Title = gXAxisLable;
                    ODefaultChartArea.AxisY.Title = gYAxisLable;
                    ODefaultChartArea.AxisX.IsStartedFromZero = gIsAxixStartingFromOrigin;
                    ODefaultChartArea.AxisY.IsStartedFromZero = gIsAxixStartingFromOrigin;
                    ODefaultChartArea.AxisX.MajorGrid.Enabled = gIsXAxisMajorGridEnabled;
                    ODefaultChartArea.AxisY.MajorGrid.Enabled = gIsYAxisMajorGridEnabled;
                    ODefaultChartArea.AxisX.MajorTickMark.Enabled = gIsXAxisMajorTickMaekEnabled;
                    ODefaultChartArea.AxisY.MajorTickMark.Enabled = gIsYAxisMajorTickMaekEnabled;
                    if (gIsXAxisIntervalAuto)
                        ODefaultChartArea.AxisX.IntervalAutoMode = (System.Web.UI.DataVisualization.Charting.IntervalAutoMode)IntervalAutoModes.IndexOf(gXAxisIntervalMode);
                    else
                        ODefaultChartArea.AxisX.Interval = gXAxisIntervalValue;
                    if (gIsYAxisIntervalAuto)
                        ODefaultChartArea.AxisX.IntervalAutoMode = (System.Web.UI.DataVisualization.Charting.IntervalAutoMode)IntervalAutoModes.IndexOf(gYAxisIntervalMode);
                    else
                        ODefaultChartArea.AxisY.Interval = gYAxisIntervalValue;
                    if (gIs3D)
                    {
                        ODefaultChartArea.Area3DStyle.Enable3D = gIs3D;
                        ODefaultChartArea.Area3DStyle.Inclination = g3DAngle;
                        ODefaultChartArea.Area3DStyle.Rotation = g3DRoatation;
                    }


                    ODefaultChart.ChartAreas.Add(ODefaultChartArea);

                    if (gIsLegend)
                    {
                        ODefaultLegend = new System.Web.UI.DataVisualization.Charting.Legend();
                        ODefaultLegend.Name = "DefaultLegend";
                        ODefaultLegend.LegendStyle = System.Web.UI.DataVisualization.Charting.LegendStyle.Table;
                        ODefaultLegend.TableStyle = System.Web.UI.DataVisualization.Charting.LegendTableStyle.Auto;

                        ODefaultLegend.Docking = (System.Web.UI.DataVisualization.Charting.Docking)Dokings.IndexOf(gLegendPosition);
                        ODefaultLegend.Alignment = (System.Drawing.StringAlignment)StringAlignment.IndexOf(gLegendStringAlignment);

                        ODefaultLegend.Font = new System.Drawing.Font("Arial", 8, System.Drawing.FontStyle.Regular);
                        ODefaultChart.Legends.Add(ODefaultLegend);
                    }

                    // End labels stay visible so the last category or date on the X axis is
                    // labelled.
                    ODefaultChartArea.AxisX.LabelStyle.IsEndLabelVisible = true;
                    ODefaultChartArea.AxisX.LabelStyle.Font = new System.Drawing.Font("Arial", 8, System.Drawing.FontStyle.Regular);
                    ODefaultChartArea.AxisY.LabelStyle.Font = new System.Drawing.Font("Arial", 8, System.Drawing.FontStyle.Regular);

                    //Series defined as per series
                    for (int i = 0; i <= DtChart.Columns.Count - 1; i++)
                    {
                        #region Series
                        if (i == 0)
                        {
                        }
                        else
                        {
                            ODefaultSeries = new System.Web.UI.DataVisualization.Charting.Series();
                            ODefaultSeries.Name = DtChart.Columns[i].ToString();
                            // An Auto X type lets the chart infer dates, numbers or text from the
                            // bound column, so a text column gives category labels.
                            ODefaultSeries.XValueType = System.Web.UI.DataVisualization.Charting.ChartValueType.Auto;
                            ODefaultSeries.Font = new System.Drawing.Font("Arial", 8, System.Drawing.FontStyle.Regular);

                            // Every series shares column 0 as X. Each series takes its Y values
                            // from its own column when DataBind runs.
                            ODefaultSeries.XValueMember = DtChart.Columns[0].ToString();
                            ODefaultSeries.YValueMembers = DtChart.Columns[i].ToString();
                            ODefaultSeries.MarkerBorderWidth = gMarkerBorderWidth;
                            ODefaultSeries.MarkerStyle = (System.Web.UI.DataVisualization.Charting.MarkerStyle)MarkerStyle.IndexOf(gMarkerStyle);
                            ODefaultSeries.MarkerStep = gMarkerStep;
                            ODefaultSeries[gSeriesDrawingStyleControl] = gSeriesDrawingStyle;
                            ODefaultSeries[gSeriesLableStyleControl] = gSeriesLableStyle;
                            ODefaultSeries.SmartLabelStyle.Enabled = true;

                            if (gIsLegend)
                                ODefaultSeries.IsVisibleInLegend = true;

                            if (gGraphType == "Pie" || gGraphType == "Doughnut")
                                ODefaultSeries["DoughnutRadius"] = System.Convert.ToString(gPieDntRadious);

                            ODefaultSeries.ChartType = (SeriesChartType)ChartTypes.IndexOf(gGraphType);
                            ODefaultSeries.IsValueShownAsLabel = gIsSeriesValueShownAsLable;

                            if (gIsCombinational)
                            {
                                if (i == gCombinationalColIndex)
                                {
                                    ODefaultSeries.ChartType = (SeriesChartType)ChartTypes.IndexOf(gCombinationalChangedType);
                                }
                            }
                            ODefaultChart.Series.Add(ODefaultSeries);
                        }
                        #endregion
                    }

                    // DataBind creates the points from the member names set in the loop. Nothing
                    // before this line has added points.
                    ODefaultChart.DataSource = DtChart;
                    ODefaultChart.DataBind();

                    #region Exploded
                    if (gIsExploded)
                    {
                        // The explode indexes apply to the last series added, which for a
                        // single-column pie is its only series.
                        string[] ExplodedPoints = gExplodedPoints.Split(',');
                        for (int iEP = 0; iEP < ExplodedPoints.Length; iEP++)
                            ODefaultSeries.Points[System.Convert.ToInt32(ExplodedPoints[iEP])]["Exploded"] = "true";
                    }
                    #endregion
                    #region Gradiant
                    if (gIsGradiant)
                    {
                        for (int i = 0; i < DtChart.Columns.Count; i++)
                        {
                            if (i == 0)
                            {
                            }
                            else
                            {
                                for (int j = 0; j < DtChart.Rows.Count; j++)
                                {
                                    // The sign test truncates through Convert.ToInt32 as in the
                                    // other routines, so fractional values between -0.5 and 0.5
                                    // count as non-negative.
                                    if (System.Convert.ToInt32(DtChart.Rows[j][i]) >= 0)
                                    {
                                        ODefaultChart.Series[i - 1].Points[j].BackGradientStyle = (System.Web.UI.DataVisualization.Charting.GradientStyle)GradientStyle.IndexOf(gGradiantStyle1);
                                        ODefaultChart.Series[i - 1].Points[j].Color = ColorTranslator.FromHtml(gGradinatStyleHexColorCode1);
                                        ODefaultChart.Series[i - 1].Points[j].Color = ColorTranslator.FromHtml(gGradinatStyleHexColorCode2);
                                    }
                                    else
                                    {
                                        ODefaultChart.Series[i - 1].Points[j].BackGradientStyle = (System.Web.UI.DataVisualization.Charting.GradientStyle)GradientStyle.IndexOf(gGradiantStyle2);
                                        ODefaultChart.Series[i - 1].Points[j].Color = ColorTranslator.FromHtml(gGradinatStyle1HexColorCode1);
                                        ODefaultChart.Series[i - 1].Points[j].Color = ColorTranslator.FromHtml(gGradinatStyle2HexColorCode2);
                                    }
                                }
                            }
                        }
                    }
                    #endregion
                    #region Formating for Pie and Doughnut
                    // Pie and Doughnut labels become percentages of the first value column's
                    // total, computed after binding and before the image is saved.
                    if (gGraphType == "Pie" || gGraphType == "Doughnut")
                    {
                        DtChart.Columns[1].ColumnName = "newName";
                        DtChart.AcceptChanges();

                        for (int i = 0; i < DtChart.Rows.Count; i++)
                        {
                            dTotal = dTotal + Convert.ToDouble(DtChart.Rows[i]["newName"]);
                        }

                        ODefaultChart.FormatNumber += new EventHandler<FormatNumberEventArgs>(DefaultChart_FormatNumber);
                    }
                    #endregion
                }
                catch (Exception ex)
                {
                    throw ex;
                }

                // The returned path is logged so that the file can be found if a later insertion
                // step fails.
                sTempChartPath = OCommonVariables.OConfigDataList.TempDirectory + @"\TempChart" + DateTime.Now.ToString("ddMMyyyyHHmmssfff") + ".png";
                ODefaultChart.SaveImage(sTempChartPath, System.Web.UI.DataVisualization.Charting.ChartImageFormat.Png);

                OLogMessages.DebugLog("TempChartPath : " + sTempChartPath);

                return sTempChartPath;
            }
            catch (Exception ex)
            {
                // A failure anywhere in drawing or saving is logged with its stack trace and
                // rethrown to GenerateChart.
                OLogMessages.ErrorLog(ex.StackTrace.ToString(), ex);
                throw ex;
            }
            finally
            {
                colorsString = new string[0];
                ODefaultChart = null;
                ODefaultChartArea = null;
                ODefaultLegend = null;
                ODefaultSeries = null;

                ChartTypes = null;
                Dokings = null;
                GradientStyle = null;
                IntervalAutoModes = null;
                StringAlignment = null;
                MarkerStyle = null;
                sTempChartPath = string.Empty;
                OLogMessages.DebugLog("Complete DrawChart generation.");
            }
        }

        /// <summary>
        /// This method Percentageate the number .
        /// </summary>

        private void DefaultChart_FormatNumber(object sender, FormatNumberEventArgs e)
        {
            try
            {
                // Only data point labels are rewritten; axis labels and other numbers pass through
                // unchanged.
                if (e.ElementType == ChartElementType.DataPoint)
                {
                    // Each label becomes value / dTotal × 100 rounded to two decimals. Slices 25,
                    // 75 and 100 give a total of 200 and labels 12.5, 37.5 and 50. With a total of
                    // 0, double division gives NaN or infinity instead of throwing.
                    e.LocalizedValue = (Convert.ToDouble(Math.Round((Convert.ToDouble(e.LocalizedValue) / dTotal) * ((double)(100)), 2)).ToString());
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// This method gets the chart formating parameters for format formating for each chart request and intilize it.
        /// </summary>

        private void GetDocChartBookMarkFormatting()
        {
            // Two tables are read in turn into the same variable; only the last one is disposed in
            // finally.
            DataTable FormatingTable = null;
            Database ODatabase = null;

            try
            {
                ODatabase = new Database(OLogMessages, OCommonVariables);
                FormatingTable = new DataTable("DefaultFormatting");
                // The default row is applied first so that every g-field has a value for this
                // bookmark before any user overrides.
                FormatingTable = ODatabase.GetBooKmarkDefaultFormatting();
                InitializeChartFormating(FormatingTable);//Get Default Formatting Details For BookMark
                FormatingTable = new DataTable("UserDefinedFormatting");
                // The user-defined row is applied second and replaces every field when its
                // bIsUseDefaultFormating is not 1. When it is 1, the default row's values stay in
                // force.
                FormatingTable = ODatabase.GetBooKmarkUserDefinedFormatting();
                InitializeChartFormating(FormatingTable);//Get User Defined Formatting Details For BookMark And Set as per the User Defined Bookmark
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                ODatabase = null;
                // Disposing releases the table still held in the variable.
                // InitializeChartFormating has already copied everything it needs into fields.
                if (FormatingTable != null)
                {
                    FormatingTable.Dispose();
                    FormatingTable = null;
                }
            }
        }

        /// <summary>
        /// This method Initializes hole chart formating parameters from the formating table supplied it will intilize the global vairials as wel as Get Formatting for Chart.
        /// </summary>

        private void InitializeChartFormating(DataTable FormatingTable)
        {
            try
            {
                // A missing column counts as false, so a table without the flag always applies its
                // row. A value of exactly 1 means true; 0, 2 or any other integer means false.
                if (FormatingTable.Columns.Contains("bIsUseDefaultFormating"))
                    bIsUseDefaultFormating = Convert.ToBoolean(Convert.ToInt32(FormatingTable.Rows[0]["bIsUseDefaultFormating"]) == 1 ? 1 : 0);
                else
                    bIsUseDefaultFormating = false;

                // All formatting is read from row 0, so an empty table throws
                // IndexOutOfRangeException, and a missing column throws ArgumentException from the
                // row indexer.
                if (!bIsUseDefaultFormating)//Also for User defined Bookmark
                {
                    gGraphType = Convert.ToString(FormatingTable.Rows[0]["gGraphType"]);
                    gHeight = Convert.ToInt32(FormatingTable.Rows[0]["gHeight"]);
                    gWidth = Convert.ToInt32(FormatingTable.Rows[0]["gWidth"]);
                    gGraphPaletteColor = Convert.ToString(FormatingTable.Rows[0]["gGraphPaletteColor"]);
                    // Flags are stored as integers: 1 becomes true and any other value becomes
                    // false, so a stored 2 switches the legend off.
                    gIsLegend = Convert.ToBoolean(Convert.ToInt32(FormatingTable.Rows[0]["gIsLegend"]) == 1 ? 1 : 0);
                    gLegendPosition = Convert.ToString(FormatingTable.Rows[0]["gLegendPosition"]);
                    gLegendStringAlignment = Convert.ToString(FormatingTable.Rows[0]["gLegendStringAlignment"]);
                    gIsCombinational = Convert.ToBoolean(Convert.ToInt32(FormatingTable.Rows[0]["gIsCombinational"]) == 1 ? 1 : 0);
                    gCombinationalColIndex = Convert.ToInt32(FormatingTable.Rows[0]["gCombinationalColIndex"]);
                    gCombinationalChangedType = Convert.ToString(FormatingTable.Rows[0]["gCombinationalChangedType"]);
                    gIsGradiant = Convert.ToBoolean(Convert.ToInt32(FormatingTable.Rows[0]["gIsGradiant"]) == 1 ? 1 : 0);
                    gGradiantStyle1 = Convert.ToString(FormatingTable.Rows[0]["gGradiantStyle1"]);
                    gGradiantStyle2 = Convert.ToString(FormatingTable.Rows[0]["gGradiantStyle2"]);
                    gGradinatStyleHexColorCode1 = Convert.ToString(FormatingTable.Rows[0]["gGradinatStyleHexColorCode1"]);
                    gGradinatStyleHexColorCode2 = Convert.ToString(FormatingTable.Rows[0]["gGradinatStyleHexColorCode2"]);
                    gGradinatStyle1HexColorCode1 = Convert.ToString(FormatingTable.Rows[0]["gGradinatStyle1HexColorCode1"]);
                    gGradinatStyle1HexColorCode2 = Convert.ToString(FormatingTable.Rows[0]["gGradinatStyle1HexColorCode2"]);
                    gGradinatStyle2HexColorCode1 = Convert.ToString(FormatingTable.Rows[0]["gGradinatStyle2HexColorCode1"]);
                    gGradinatStyle2HexColorCode2 = Convert.ToString(FormatingTable.Rows[0]["gGradinatStyle2HexColorCode2"]);
                    gIsAxixStartingFromOrigin = Convert.ToBoolean(Convert.ToInt32(FormatingTable.Rows[0]["gIsAxixStartingFromOrigin"]) == 1 ? 1 : 0);
                    gIsSeriesValueShownAsLable = Convert.ToBoolean(Convert.ToInt32(FormatingTable.Rows[0]["gIsSeriesValueShownAsLable"]) == 1 ? 1 : 0);
                    gSeriesLableStyleControl = Convert.ToString(FormatingTable.Rows[0]["gSeriesLableStyleControl"]);
                    gSeriesLableStyle = Convert.ToString(FormatingTable.Rows[0]["gSeriesLableStyle"]);
                    gSeriesDrawingStyleControl = Convert.ToString(FormatingTable.Rows[0]["gSeriesDrawingStyleControl"]);
                    gSeriesDrawingStyle = Convert.ToString(FormatingTable.Rows[0]["gSeriesDrawingStyle"]);
                    // The radius is read as an integer and widened to double, so a stored value
                    // such as 60 becomes 60.0 before it is written to the series as text.
                    gPieDntRadious = Convert.ToInt32(FormatingTable.Rows[0]["gPieDntRadious"]);
                    gIs3D = Convert.ToBoolean(Convert.ToInt32(FormatingTable.Rows[0]["gIs3D"]) == 1 ? 1 : 0);
                    g3DAngle = Convert.ToInt32(FormatingTable.Rows[0]["g3DAngle"]);
                    g3DRoatation = Convert.ToInt32(FormatingTable.Rows[0]["g3DRoatation"]);
                    gIsExploded = Convert.ToBoolean(Convert.ToInt32(FormatingTable.Rows[0]["gIsExploded"]) == 1 ? 1 : 0);
                    gExplodedPoints = Convert.ToString(FormatingTable.Rows[0]["gExplodedPoints"]);
                    gXAxisLable = Convert.ToString(FormatingTable.Rows[0]["gXAxisLable"]);
                    gYAxisLable = Convert.ToString(FormatingTable.Rows[0]["gYAxisLable"]);
                    gIsAppendCurrencyToLabel = Convert.ToBoolean(Convert.ToInt32(FormatingTable.Rows[0]["gIsAppendCurrencyToLabel"]) == 1 ? 1 : 0);
                    gAppendCurrency = Convert.ToString(FormatingTable.Rows[0]["gAppendCurrency"]);
                    gIsXAxisMajorGridEnabled = Convert.ToBoolean(Convert.ToInt32(FormatingTable.Rows[0]["gIsXAxisMajorGridEnabled"]) == 1 ? 1 : 0);
                    gIsYAxisMajorGridEnabled = Convert.ToBoolean(Convert.ToInt32(FormatingTable.Rows[0]["gIsYAxisMajorGridEnabled"]) == 1 ? 1 : 0);
                    gIsXAxisMajorTickMaekEnabled = Convert.ToBoolean(Convert.ToInt32(FormatingTable.Rows[0]["gIsXAxisMajorTickMaekEnabled"]) == 1 ? 1 : 0);
                    gIsYAxisMajorTickMaekEnabled = Convert.ToBoolean(Convert.ToInt32(FormatingTable.Rows[0]["gIsYAxisMajorTickMaekEnabled"]) == 1 ? 1 : 0);
                    gIsXAxisIntervalAuto = Convert.ToBoolean(Convert.ToInt32(FormatingTable.Rows[0]["gIsXAxisIntervalAuto"]) == 1 ? 1 : 0);
                    gIsYAxisIntervalAuto = Convert.ToBoolean(Convert.ToInt32(FormatingTable.Rows[0]["gIsYAxisIntervalAuto"]) == 1 ? 1 : 0);
                    gXAxisIntervalMode = Convert.ToString(FormatingTable.Rows[0]["gXAxisIntervalMode"]);
                    gYAxisIntervalMode = Convert.ToString(FormatingTable.Rows[0]["gYAxisIntervalMode"]);
                    gXAxisIntervalValue = Convert.ToDouble(FormatingTable.Rows[0]["gXAxisIntervalValue"]);
                    gYAxisIntervalValue = Convert.ToDouble(FormatingTable.Rows[0]["gYAxisIntervalValue"]);
                    gIsVisbleGhraphTitle = Convert.ToBoolean(Convert.ToInt32(FormatingTable.Rows[0]["gIsVisbleGhraphTitle"]) == 1 ? 1 : 0);
                    gGhraphTitle = Convert.ToString(FormatingTable.Rows[0]["gGhraphTitle"]);
                    gMarkerStyle = Convert.ToString(FormatingTable.Rows[0]["gMarkerStyle"]);
                    gMarkerBorderWidth = Convert.ToInt32(FormatingTable.Rows[0]["gMarkerBorderWidth"]);
                    gMarkerStep = Convert.ToInt32(FormatingTable.Rows[0]["gMarkerStep"]);
                    gXasisLableFormat = Convert.ToString(FormatingTable.Rows[0]["gXasisLableFormat"]);
                    gYasisLableFormat = Convert.ToString(FormatingTable.Rows[0]["gYasisLableFormat"]);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Only the parameter reference is cleared. The caller still owns and disposes the
                // table.
                FormatingTable = null;
            }
        }

        /// <summary>
        /// This method insert all the shares index chart into the documet as per formatting defined in database.
        /// </summary>

        internal void InsertShareChartAtBookmark(string bookmak, Aspose.Words.Document ODocument)
        {
            // The per-share chart paths are kept in DtShareData rather than in these locals, so
            // the PNG files stay on disk for the insertion step.
            string sTempChartPath = string.Empty;
            string strBookMarkContent = string.Empty;

            Database ODatabase = null;
            DocChartTable ODocChartTable = null;

            DataTable DtShareData = null;

            try
            {
                ODatabase = new Database(OLogMessages, OCommonVariables);
                OLogMessages.DebugLog("Start : Get Share details");

                // The share table needs Underlying, Bloomberg_Code, Category and BBGType columns
                // to read from, and ChartPath, ClosingPrice and ClosingDate columns to write into.
                DtShareData = ODatabase.GetShareDetails();

                OLogMessages.DebugLog("End : Get Share details");

                // An empty share list throws at once. The outer catch logs it and strips the HTML
                // placeholder.
                if (DtShareData.Rows.Count <= 0)
                {
                    throw new Exception("No Share found to generated Chart");
                }

                // Each share is drawn separately with the same instance, so the formatting fields
                // and dTotal are reloaded or reset by GenerateChart for every row.
                for (int i = 0; i < DtShareData.Rows.Count; i++)
                {
                    try
                    {
                        // The share's identifiers are placed on the shared deal parameters before
                        // GenerateChart, so the data calls made during chart generation run with
                        // this share's values.
                        OCommonVariables.ODealLevelParameter.Misc2 = DtShareData.Rows[i]["Underlying"].ToString();
                        OCommonVariables.ODealLevelParameter.BloombergCode = DtShareData.Rows[i]["Bloomberg_Code"].ToString();
                        OCommonVariables.ODealLevelParameter.Category = DtShareData.Rows[i]["Category"].ToString().ToUpper().Trim();
                        OCommonVariables.ODealLevelParameter.BBGType = DtShareData.Rows[i]["BBGType"].ToString().ToUpper().Trim();
                        OLogMessages.DebugLog("Start : Chart Generation.");
                        // GenerateChart is called per share. It chooses its drawing routine from
                        // the bookmark name, not from the share.
                        sTempChartPath = GenerateChart();
                        OLogMessages.DebugLog("End : Chart Generation.");
                        // Row values are copied before finally clears the shared parameters. A
                        // share whose chart failed keeps its original ChartPath, ClosingPrice and
                        // ClosingDate.
                        if (File.Exists(sTempChartPath))
                        {
                            DtShareData.Rows[i]["ChartPath"] = sTempChartPath;
                            DtShareData.Rows[i]["ClosingPrice"] = OCommonVariables.ODealLevelParameter.ClosingPrice;
                            DtShareData.Rows[i]["ClosingDate"] = OCommonVariables.ODealLevelParameter.ClosingDate;
                            DtShareData.AcceptChanges();
                            sTempChartPath = string.Empty;
                        }
                    }
                    catch (Exception ex)//Continue Next Chart
                    {
                        //Continue To Next Chart
                        OLogMessages.ErrorLog(ex.ToString(), null);
                    }
                    finally
                    {
                        // Clearing the parameters in finally keeps one share's identifiers and
                        // closing values from leaking into the next share or into later bookmarks.
                        OCommonVariables.ODealLevelParameter.Misc2 = "";
                        OCommonVariables.ODealLevelParameter.BloombergCode = "";
                        OCommonVariables.ODealLevelParameter.Category = "";
                        OCommonVariables.ODealLevelParameter.BBGType = "";
                        OCommonVariables.ODealLevelParameter.ClosingPrice = "";
                        OCommonVariables.ODealLevelParameter.ClosingDate = "";
                    }
                }

                if (DtShareData.Rows.Count > 0)
                {
                    ODocChartTable = new DocChartTable(OLogMessages, OCommonVariables);


                    //Based On Template Type Calling The Appropriate Method
                    if (OCommonVariables.ODealLevelParameter.DocMapSourceTemplateExtension.ToUpper() == "DOCX")
                    {
                        // For DOCX templates the audit setting picks the insertion path. When it
                        // is on, the charts go in through OpenXML; when it is off, an HTML table
                        // of charts is built and inserted with Aspose into ODocument. Other
                        // template types get no inserted content here.
                        if (OCommonVariables.OConfigDataList.EnableGenerationAudit)
                        {
                            //Docx Template
                            OLogMessages.DebugLog("Start : Document.OpenXML : InsertChartsAtBookMarkInDocXTemplate");
                            ODocChartTable.InsertChartsAtBookMarkInDocXTemplate(DtShareData);
                            OLogMessages.DebugLog("End : Document.OpenXML : InsertChartsAtBookMarkInDocXTemplate");
                        }
                        else
                        {
                            //Insert Memeory Image By ByookmarkName using InsertHtmlContentAtBookMarkApose
                            OLogMessages.DebugLog("Start : Aspose : DrawHtmlChartTable");
                            // DrawHtmlChartTable turns the share rows, including their chart
                            // paths, into one HTML string. The string is logged in full only at
                            // detailed debug level.
                            string strChartTemplate = ODocChartTable.DrawHtmlChartTable(DtShareData);
                            OLogMessages.DetailedDebugLog("Html Content :" + strChartTemplate);
                            OLogMessages.DebugLog("End : Aspose : DrawHtmlChartTable");
                            DocTable ODocTable = new DocTable(OLogMessages, OCommonVariables);
                            OLogMessages.DebugLog("Start : Aspose : InsertHtmlContentAtBookMarkApose");
                            // The bookmark parameter, not ODealLevelParameter.BookMarkName,
                            // decides where the HTML table is placed.
                            ODocTable.InsertHtmlContentAtBookMarkApose(strChartTemplate, bookmak, ODocument, null);
                            OLogMessages.DebugLog("End : Aspose : InsertHtmlContentAtBookMarkApose");
                        }
                    }

                }
                else
                {
                    throw new Exception("No share index chart generated for inserting in documet.");
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so the document continues with the next
                // bookmark.
                OLogMessages.ErrorLog(ex.Message.ToString(), ex);
                // For HTML templates the token built from ODealLevelParameter.BookMarkName is
                // removed, which may differ from the bookmark argument used for Aspose.
                if (OCommonVariables.ODealLevelParameter.DocMapSourceTemplateExtension.ToUpper() == "HTML" || OCommonVariables.ODealLevelParameter.DocMapSourceTemplateExtension.ToUpper() == "HTM")
                {
                    strBookMarkContent = string.Empty;
                    strBookMarkContent = System.IO.File.ReadAllText(OCommonVariables.ODealLevelParameter.TempSourceTemplatePath);
                    strBookMarkContent = strBookMarkContent.Replace("[BOOKMARKIMAGE:" + OCommonVariables.ODealLevelParameter.BookMarkName + "]", "");
                    System.IO.File.WriteAllText(OCommonVariables.ODealLevelParameter.TempSourceTemplatePath, strBookMarkContent, System.Text.Encoding.UTF8);
                }
            }
            finally
            {
                sTempChartPath = string.Empty;
                strBookMarkContent = string.Empty;
                ODatabase = null;
                ODocChartTable = null;
                // Disposing the share table after insertion is safe because the insertion helpers
                // have already consumed its rows.
                if (DtShareData != null)
                {
                    DtShareData.Dispose();
                    DtShareData = null;
                }
            }
        }

        #endregion Methods
    }
}
