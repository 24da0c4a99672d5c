/*
 * Serves price history for underlyings over a service contract. It reads adjusted prices through
 * the database helper, draws them as a line chart image on disk, and either returns the file path
 * or streams the file back. It also returns price series, RFQ details and active stocks; loads
 * market price, adjustment-factor and Xignite price batches as table-valued inputs; clears market
 * data; and reports the Xignite table type's columns. PelroRioChart does the drawing, while the
 * service class owns one logger per instance, built from INI settings. Most operations wrap
 * failures in PelroRioServiceException, but the chart drawer logs and swallows its own errors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Web.UI.DataVisualization.Charting;
using System.Web.UI.WebControls;
using System.Drawing;
using System.Web;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.Util;
using System.Security.Principal;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.IO;
using System.Collections;
using PelroRio.SVCLib.Core.LSS;
using System.Diagnostics;
using PelroRio.Services.Charts.DB_Methods;
using PelroRio.Services.Charts.ServiceContracts;
using PelroRio.Services.Charts.DataContracts;

namespace PelroRio.Services.Charts.Service
{
    class PelroRioChart
    {
        /// <summary>
        /// Draws every non-date column of dtChart as a line against the dates in column 0, saves
        /// the chart as a PNG in ChartImageFolderPath and returns the full file path. Rows must be
        /// sorted by ascending date, because the X axis range comes from the first and last rows.
        /// Any error, an empty table included, is logged and swallowed. The caller then gets an
        /// empty string unless the failure came after the path was built.
        /// </summary>
        public string generateChartImage(Logger oLogger, string underlying, DataTable dtChart, string ChartImageFolderPath, string RFQID)
        {
            Chart oChart;
            string sfilepath = "";

            try
            {
                // A null logger is allowed throughout this method; each log call is guarded.
                if (oLogger != null)
                { oLogger.LogDebugMessage(" " + "ID:" + RFQID + " " + "Generating chart for RFQID--> " + RFQID + " ,underlying--> " + underlying); }

                oChart = new Chart();
                ChartArea oChartArea = null;

                oChart.BorderlineDashStyle = ChartDashStyle.Solid;
                oChart.BorderlineWidth = 1;
                oChart.BorderlineColor = Color.Gray;
                oChart.Titles.Add("Price History ( " + underlying + " )");
                oChart.Height = Unit.Pixel(300);
                oChart.Width = Unit.Pixel(600);

                oChartArea = new ChartArea();
                oChartArea.Name = "DefaultChartArea";
                oChartArea.AxisX.TitleForeColor = Color.Black;
                oChartArea.AxisY.TitleForeColor = Color.Black;
                oChartArea.AxisX.TitleFont = new Font("Arial", 8, FontStyle.Regular, GraphicsUnit.Point);
                oChartArea.AxisY.TitleFont = new Font("Arial", 8, FontStyle.Regular, GraphicsUnit.Point);
                oChartArea.AxisX.LabelStyle.Font = new Font("Arial", 8, FontStyle.Regular);
                oChartArea.AxisY.LabelStyle.Font = new Font("Arial", 8, FontStyle.Regular);
                oChartArea.AxisX.LabelStyle.Format = "";
                oChartArea.AxisY.LabelStyle.Format = "";
                oChartArea.AxisX.Title = "Trade Date";
                oChartArea.AxisY.Title = "Close Price";
                // Neither axis is forced to start at zero, so prices far from zero still fill the
                // plot area.
                oChartArea.AxisX.IsStartedFromZero = false;
                oChartArea.AxisY.IsStartedFromZero = false;
                oChartArea.AxisX.MajorGrid.Enabled = false;
                oChartArea.AxisY.MajorGrid.Enabled = false;
                oChartArea.AxisX.MajorTickMark.Enabled = false;
                oChartArea.AxisY.MajorTickMark.Enabled = false;
                // The number of X labels may vary with the axis size, while Y keeps a fixed count
                // of intervals.
                oChartArea.AxisX.IntervalAutoMode = IntervalAutoMode.VariableCount;
                oChartArea.AxisY.IntervalAutoMode = IntervalAutoMode.FixedCount;
                oChart.ChartAreas.Add(oChartArea);

                Legend legend1 = new Legend();
                legend1.Name = "DefaultLegend";
                legend1.LegendStyle = LegendStyle.Table;
                legend1.TableStyle = LegendTableStyle.Auto;
                legend1.Docking = Docking.Right;
                legend1.Alignment = StringAlignment.Far;
                legend1.Font = new Font("Arial", 8, FontStyle.Regular);
                oChart.Legends.Add(legend1);

                // The X range is fixed to the OLE Automation values of the first and last rows'
                // dates. With an empty table Rows[0] throws, and the catch below turns the call
                // into an empty result. Dates pass through ToString and back, so column 0 may hold
                // DateTime values or strings the current culture can parse.
                oChartArea.AxisX.Minimum = Convert.ToDateTime(dtChart.Rows[0][0].ToString()).ToOADate();
                oChartArea.AxisX.Maximum = Convert.ToDateTime(dtChart.Rows[dtChart.Rows.Count - 1][0].ToString()).ToOADate();
                oChartArea.AxisX.LabelStyle.IsEndLabelVisible = true;
                oChartArea.AxisX.LabelStyle.Font = new Font("Arial", 8, FontStyle.Regular);
                oChartArea.AxisY.LabelStyle.Font = new Font("Arial", 8, FontStyle.Regular);
                oChartArea.AxisX.LabelStyle.Angle = -90;

                // Column 0 holds the dates and is skipped; each other column becomes one series
                // named after the column.
                for (int i = 0; i <= dtChart.Columns.Count - 1; i++)
                {
                    if (i != 0)
                    {
                        Series oSeries = new Series();
                        oSeries.Name = dtChart.Columns[i].ToString();
                        oSeries.XValueType = ChartValueType.DateTime;
                        oSeries.Font = new Font("Arial", 8, FontStyle.Regular);

                        // Both arrays are sized to the row count (Count - 1 + 1 equals Count).
                        DateTime[] oListResult = new DateTime[dtChart.Rows.Count - 1 + 1];
                        double[] dListResult = new double[dtChart.Rows.Count - 1 + 1];

                        for (int j = 0; j <= dtChart.Rows.Count - 1; j++)
                        {
                            oListResult[j] = Convert.ToDateTime(dtChart.Rows[j][0].ToString()).AddSeconds(-1); ;
                            dListResult[j] = Convert.ToDouble(dtChart.Rows[j][i]);
                        }
                        // DataBindXY pairs the two arrays by index, so each date stays with its
                        // own value.
                        oSeries.Points.DataBindXY(oListResult, dListResult);

                        oSeries.ChartType = SeriesChartType.FastLine;

                        // Column 1 keeps its plain name in the legend, while later columns also
                        // show their first-row value. For example, a column Level holding 105.5 in
                        // row 0 reads Level [ 105.5 ].
                        if (i > 1)
                        {
                            oSeries.LegendText = dtChart.Columns[i].ColumnName.ToString() + " [ " + dtChart.Rows[0][i].ToString() + " ]";
                        }

                        oChart.Series.Add(oSeries);
                    }
                }

                oChart.DataSource = dtChart;

                if (oLogger != null)
                { oLogger.LogDebugMessage(" " + "ID:" + RFQID + " " + "chart generation complete. Saving chart for RFQID--> " + RFQID + " ,underlying--> " + underlying); }

                // The name joins the RFQID with a timestamp down to milliseconds in day-month-year
                // order, so repeated requests for one RFQ write separate files.
                string sFileName = "Graph_" + RFQID + "_" + DateTime.Now.ToString("ddMMyyyyHHmmssfff") + ".png";
                // Rejects an RFQID containing characters that cannot appear in a file name, such
                // as a slash or colon, so the RFQID cannot add a directory to the saved path. The
                // exception is caught below like any other error.
                if (sFileName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                {
                    throw new ArgumentException("RFQID contains characters that are not allowed in a file name.", "RFQID");
                }
                // Plain concatenation, so the folder path must already end with a directory
                // separator.
                sfilepath = ChartImageFolderPath + sFileName;
                oChart.SaveImage(sfilepath, ChartImageFormat.Png);

                if (oLogger != null)
                { oLogger.LogDebugMessage(" chart Saved at location -->" + sfilepath + " for RFQID--> " + RFQID + " ,underlying--> " + underlying); }
            }
            catch (Exception ex)
            {
                if (oLogger != null)
                { oLogger.LogErrorMessage(" " + "ID:" + RFQID + " " + "Error occured while generaing chart for RFQID--> " + RFQID + " ,underlying--> " + underlying + " >>Stack Trace--> " + ex.ToString()); }
            }
            return sfilepath;
        }
    }

    /// <summary>
    /// Service implementation: every public operation logs, wraps failures in
    /// PelroRioServiceException, and creates a new database helper per call.
    /// </summary>
    class PelroRioHistoryChartService : IPelroRioHistoryChartService
    {
        /// <summary>
        /// Set once in the constructor. It stays null when even the fallback logger cannot be
        /// built, which is why every use checks for null.
        /// </summary>
        private Logger logger = null;

        private PelroRioHistoryChartService()
        {
            logger = InitializeLogger("HISTCHART");
        }
        /// <summary>
        /// Builds the logger from the Log section of the INI file. Growth control is on when the
        /// value starts with Y (default YES), the size cap defaults to 1024 KB, and only the
        /// directory part of ServiceLogPath is used. LoginID defaults to empty, since the
        /// constructor passes only the app mode.
        /// </summary>
        private Logger InitializeLogger(string appMode, string LoginID = "")
        {
            try
            {
                bool bControlLogFileGrowth = PELRORIO_INI_READER.Instance().Read("Log", "ControlLogFileGrowth", "YES").Trim().ToUpper().StartsWith("Y");
                int nMaximumSizeAllowedForLogFileInKiloBytes = Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("Log", "MaximumSizeAllowedForLogFileInKiloBytes", "1024").Trim().ToUpper());
                String sLogFileFolderpath = System.IO.Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", ""));
                string LogLevel = PELRORIO_INI_READER.Instance().Read("Log", "LogLevel", "");
                string sWriteLogFileFormat = PELRORIO_INI_READER.Instance().Read("Log", "WriteLogFileFormat", "");
                Logger oLogger = new Logger(LoginID, appMode, "", sLogFileFolderpath, false, LogLevel, sWriteLogFileFormat);
                oLogger.SetLogSizeControlParams(bControlLogFileGrowth, nMaximumSizeAllowedForLogFileInKiloBytes);
                return oLogger;
            }
            catch (Exception)
            {
                // Any failure above, such as a size like 10MB making Convert.ToInt32 throw, falls
                // back to a DEBUG logger under app mode HISTCHART_H with a 1024 KB cap. If that
                // also fails, the service runs without logging.
                try
                {
                    Logger logger = new Logger("", "HISTCHART_H", "", System.IO.Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, "DEBUG", "INTERNAL");
                    logger.SetLogSizeControlParams(true, 1024);
                    return logger;
                }
                catch (Exception)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Returns the path of a newly drawn chart for one RFQ and underlying. It returns an empty
        /// string when the procedure gives no rows or the drawing fails.
        /// </summary>
        public string GetHistoryChart_Path(string Underlyingcode, string RFQID, string EntityID)
        {
            string path = string.Empty;
            try
            {
                if (logger != null) { logger.LogInformationMessage(" " + "ID:" + RFQID + " " + "---------------------GetHistoryChart_Path START------------------------"); }

                if (logger != null)
                { logger.LogDebugMessage(" " + "ID:" + RFQID + " " + "Geting chart data from database"); }
                DataTable dt = new DataTable("HistoryData");
                DB_PelroRioHistoryChartService objDB = new DB_PelroRioHistoryChartService();
                dt = objDB.DB_GetChartData(logger, Underlyingcode, RFQID);

                // Only a non-empty result is drawn, because generateChartImage reads Rows[0] for
                // the axis range.
                if (dt.Rows.Count > 0)
                {
                    string ChartImagePath = "";
                    // EntityID must parse as an int, or int.Parse throws and the call becomes a
                    // PelroRioServiceException.
                    ChartImagePath = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("TR_AdjustedPriceChartImageFolderPath", int.Parse(EntityID), "");
                    // An empty per-entity setting falls back to the built-in folder, which ends in
                    // a separator as the file-name concatenation needs.
                    if (ChartImagePath == "")
                    {
                        if (logger != null)
                        { logger.LogDebugMessage(" " + "ID:" + RFQID + " " + "Taking prog default value for TR_AdjustedPriceChartImageFolderPath"); }
                        ChartImagePath = "C:\\tempChart\\";
                    }

                    if (logger != null)
                    { logger.LogDebugMessage(" " + "ID:" + RFQID + " " + "Generating chart"); }
                    PelroRioChart objChart = new PelroRioChart();
                    // generateChartImage logs and swallows its own errors, so a failed drawing
                    // reaches the caller as an empty path rather than an exception.
                    path = objChart.generateChartImage(logger, Underlyingcode, dt, ChartImagePath, RFQID);
                    if (logger != null)
                    { logger.LogDebugMessage(" " + "ID:" + RFQID + " " + "Chart generated"); }
                }
                else
                {
                    if (logger != null)
                    { logger.LogDebugMessage(" " + "ID:" + RFQID + " " + "No Chart data"); }
                }

            }
            catch (Exception ex)
            {
                if (logger != null) { logger.LogCriticalMessage(" " + "ID:" + RFQID + " " + "Error occured in GenerateHistoryChart_Path  function, Exception trace --> " + ex.ToString()); }
                // Failed calls leave here and skip the END log line below; only successful calls
                // log it.
                throw new PelroRioServiceException(ex);
            }
            if (logger != null) { logger.LogInformationMessage(" " + "ID:" + RFQID + " " + "---------------------GetHistoryChart_Path END------------------------"); }
            return path;
        }
        /// <summary>
        /// Draws the chart through GetHistoryChart_Path and opens the resulting file for reading.
        /// The stream is returned open and is not closed here.
        /// </summary>
        public System.IO.Stream GetHistoryChart_Image(string Underlyingcode, string RFQID, string EntityID)
        {
            FileStream fs;
            try
            {
                if (logger != null) { logger.LogInformationMessage(" " + "ID:" + RFQID + " " + "---------------------GetHistoryChart_Image START------------------------"); }

                string Path = string.Empty;
                Path = GetHistoryChart_Path(Underlyingcode, RFQID, EntityID);
                // GetHistoryChart_Path returns an empty path when there is no data or the drawing
                // failed, and File.OpenRead then throws ArgumentException, which is wrapped below.
                fs = File.OpenRead(Path);
                System.ServiceModel.Web.WebOperationContext.Current.OutgoingResponse.ContentType = "image/jpeg";
            }
            catch (Exception ex)
            {
                if (logger != null) { logger.LogCriticalMessage(" " + "ID:" + RFQID + " " + "Error occured in GetHistoryChart_Image  function, Exception trace --> " + ex.ToString()); }
                // A failure inside GetHistoryChart_Path arrives already wrapped and is logged and
                // wrapped a second time here.
                throw new PelroRioServiceException(ex);
            }
            if (logger != null) { logger.LogInformationMessage(" " + "ID:" + RFQID + " " + "---------------------GetHistoryChart_Image END------------------------"); }
            return fs;
        }

        /// <summary>
        /// Returns the simple price series as an array. GetPriceHistory_Data_JSON runs the same
        /// query and conversion and differs only in its log text.
        /// </summary>
        public adjustedHistoryPrice_Simple[] GetPriceHistory_Data(string Underlyingcode)
        {
            DataTable HistoryData = new DataTable("HistoryData");
            try
            {
                if (logger != null) { logger.LogInformationMessage(" " + "---------------------GetPriceHistory_Data START------------------------"); }
                DB_PelroRioHistoryChartService objDB = new DB_PelroRioHistoryChartService();
                HistoryData = objDB.DB_GetPriceHistoryData(logger, Underlyingcode);
              
            }
            catch (Exception ex)
            {
                if (logger != null) { logger.LogCriticalMessage(" " + "Error occured in GetPriceHistory_Data  function, Exception trace --> " + ex.ToString()); }
                throw new PelroRioServiceException(ex);
            }
            if (logger != null) { logger.LogInformationMessage(" " + "---------------------GetPriceHistory_Data END------------------------"); }
            // The conversion runs outside the try block, so an error while mapping rows is neither
            // logged here nor wrapped in PelroRioServiceException.
            return HistoryData.ToList <adjustedHistoryPrice_Simple>().ToArray();
        }

        public adjustedHistoryPrice_Simple[] GetPriceHistory_Data_JSON(string Underlyingcode)
        {
            DataTable HistoryData = new DataTable("HistoryData");
            try
            {
                if (logger != null) { logger.LogInformationMessage(" " + "---------------------GetPriceHistory_Data_JSON START------------------------"); }
                DB_PelroRioHistoryChartService objDB = new DB_PelroRioHistoryChartService();
                HistoryData = objDB.DB_GetPriceHistoryData(logger, Underlyingcode);
               
            }
            catch (Exception ex)
            {
                if (logger != null) { logger.LogCriticalMessage(" " + "Error occured in GetPriceHistory_Data_JSON  function, Exception trace --> " + ex.ToString()); }
                throw new PelroRioServiceException(ex);
            }
            if (logger != null) { logger.LogInformationMessage(" " + "---------------------GetPriceHistory_Data_JSON END------------------------"); }
            // As in GetPriceHistory_Data, a mapping error here escapes unlogged and unwrapped.
            return HistoryData.ToList<adjustedHistoryPrice_Simple>().ToArray();
        }

        /// <summary>
        /// Maps the RFQ detail rows onto RFQDetails. Unlike the price-history operations, the
        /// mapping sits inside the try block, so its failures are logged and wrapped.
        /// </summary>
        public List<RFQDetails> getRFQDetails(string RFQID)
        {
            List<RFQDetails> DataCollection = new List<RFQDetails>();

            try
            {
                if (logger != null) { logger.LogInformationMessage(" " + "ID:" + RFQID + " " + "---------------------getRFQDetails START------------------------"); }

                DataTable dt = new DataTable("ActiveUnderlyings");
                DB_PelroRioHistoryChartService objDB = new DB_PelroRioHistoryChartService();
                DataCollection =  objDB.DB_getRFQDetails(logger, RFQID).ToList<RFQDetails>();

            }
            catch (Exception ex)
            {
                if (logger != null) { logger.LogCriticalMessage(" " + "ID:" + RFQID + " " + "Error occured in getRFQDetails  function, Exception trace --> " + ex.ToString()); }
                throw new PelroRioServiceException(ex);
            }
            if (logger != null) { logger.LogInformationMessage(" " + "ID:" + RFQID + " " + "---------------------getRFQDetails END------------------------"); }
            return DataCollection;
        }

        /// <summary>
        /// Same pattern as getRFQDetails, for the stocks active under one entity.
        /// </summary>
        public List<ActiveStocks> getActiveStocks(string EntityID)
        {
            List<ActiveStocks> DataCollection = new List<ActiveStocks>();

            try
            {
                if (logger != null) { logger.LogInformationMessage(" " + "---------------------getActiveStocks START------------------------"); }

                DataTable dt = new DataTable("ActiveUnderlyings");
                DB_PelroRioHistoryChartService objDB = new DB_PelroRioHistoryChartService();
                DataCollection = objDB.DB_getActiveStocks(EntityID, logger).ToList<ActiveStocks>();

            }
            catch (Exception ex)
            {
                if (logger != null) { logger.LogCriticalMessage(" " + "Error occured in getActiveStocks  function, Exception trace --> " + ex.ToString()); }
                throw new PelroRioServiceException(ex);
            }
            if (logger != null) { logger.LogInformationMessage(" " + "---------------------getActiveStocks END------------------------"); }
            return DataCollection;
        }

        /// <summary>
        /// Loads a batch of market price history rows. It returns true whenever the load does not
        /// throw, and the procedure's result table is discarded.
        /// </summary>
        public bool InsertUpdateMarketPriceHistory(NoteRespsponseDetails_MarketPriceHistory MarketPriceHistory)
        {
            try
            {
                DataTable dtCapturedLog = new DataTable("MarketPriceHistory");

                DB_PelroRioHistoryChartService objDB = new DB_PelroRioHistoryChartService();
                // Each element of Contents becomes a row; a null Contents throws here.
                dtCapturedLog = MarketPriceHistory.Contents.ToDataTable<ContentsDetails_MarketPriceHistory>();

               
                objDB.DB_InsertUpdateMarketPriceHistory(logger, dtCapturedLog);
            }
            catch (Exception ex)
            {
                if (logger != null)
                { logger.LogCriticalMessage(" " + "Error occured in InsertUpdateMarketPriceHistory  function, Exception trace --> " + ex.ToString()); }
                throw new PelroRioServiceException(ex);
            }
            return true;
        }

        /// <summary>
        /// Same flow as InsertUpdateMarketPriceHistory, for adjustment factors; a null Contents
        /// throws during conversion here too.
        /// </summary>
        public bool InsertUpdateMarketAdjustmentFactorHistory(NoteRespsponseDetails_MarketAdjustmentFactorHistory MarketAdjustmentFactorHistory)
        {
            try
            {
                DataTable dtCapturedLog = new DataTable("MarketAdjustmentFactorHistory");

                DB_PelroRioHistoryChartService objDB = new DB_PelroRioHistoryChartService();
                dtCapturedLog = MarketAdjustmentFactorHistory.Contents.ToDataTable<ContentsDetails_MarketAdjustmentFactorHistory>();


                objDB.DB_InsertUpdateMarketAdjustmentFactorHistory(logger, dtCapturedLog);
            }
            catch (Exception ex)
            {
                if (logger != null)
                { logger.LogCriticalMessage(" " + "Error occured in InsertUpdateMarketAdjustmentFactorHistory  function, Exception trace --> " + ex.ToString()); }
                throw new PelroRioServiceException(ex);
            }
            return true;
        }

        /// <summary>
        /// Passes the clearing procedure's boolean straight through; only exceptions are logged and
        /// wrapped.
        /// </summary>
        public bool ClearTablesForNewMarketData()
        {
            try
            {
               
                DB_PelroRioHistoryChartService objDB = new DB_PelroRioHistoryChartService();
                if (objDB.DB_ClearTablesForNewMarketData(logger))
                {
                    return true;
                }
                else
                { return false; }
                
            }
            catch (Exception ex)
            {
                if (logger != null)
                { logger.LogCriticalMessage(" " + "Error occured in InsertUpdateMarketAdjustmentFactorHistory  function, Exception trace --> " + ex.ToString()); }
                throw new PelroRioServiceException(ex);
            }
            
        }

        /// <summary>
        /// Returns the column layout of udt_MarketPriceHistory_Xignite, read from an empty table
        /// variable. A failure is rethrown with a bare throw, keeping its original type and stack
        /// trace; this is the one operation here that does not wrap.
        /// </summary>
        public List< XigniteResSchema> getUDTReponseSchema()
        {
            DataTable dt = new DataTable();
            List<XigniteResSchema> DataCollection = new List<XigniteResSchema>();
            try
            {
                DB_PelroRioHistoryChartService objDB = new DB_PelroRioHistoryChartService();
                DataCollection = objDB.DB_GetUDTSchema("udt_MarketPriceHistory_Xignite",PelroRio.SVCLib.Core.DB.DBN.CommonDBName).ToList<XigniteResSchema>();

            
            }
            catch (Exception ex)
            {
                if (logger != null)
                { logger.LogCriticalMessage(" " + "Error occured in getUDTReponseSchema  function, Exception trace --> " + ex.ToString()); }
                throw;
            }
            return DataCollection;
        }


        /// <summary>
        /// Converts the list to a DataTable through ToDataTable and sends it as a table-valued
        /// parameter, whose columns must match the procedure's table type by position. The method
        /// returns true whenever the load does not throw.
        /// </summary>
        public bool InsertUpdateMarketPriceHistory_Xignite(List<XigniteResSchema> objMarketPriceHistory)
        {
            try
            {
                DataTable dtCapturedLog = new DataTable("MarketPriceHistory");

                DB_PelroRioHistoryChartService objDB = new DB_PelroRioHistoryChartService();
                dtCapturedLog = objMarketPriceHistory.ToDataTable();

                objDB.DB_InsertUpdateMarketPriceHistory_Xignite(logger, dtCapturedLog);
            }
            catch (Exception ex)
            {
                if (logger != null)
                { logger.LogCriticalMessage(" " + "Error occured in InsertUpdateMarketPriceHistory_Xignite  function, Exception trace --> " + ex.ToString()); }
                throw new PelroRioServiceException(ex);
            }
            return true;
        }
    }
}
