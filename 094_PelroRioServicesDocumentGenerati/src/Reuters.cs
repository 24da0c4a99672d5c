/*
 * Fetches a price history for the deal's underlying from an HTTP JSON service and reshapes it into
 * the table used to draw a chart. APIChartData drives the flow and calls APIData, which reads the
 * URL and timeout through the INI reader, posts a hand-built JSON body and hands the reply to
 * JsonStringToDataTable. That string-splitting parser yields text columns plus a RowIndex.
 * APIChartData then keeps the date and price columns and copies level columns such as Strike or KO
 * from the caller's first row onto every row. It drops non-positive prices, reverses the order and
 * replaces the caller's table through its ref parameter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web.Configuration;
using System.Xml.Serialization;
using PelroRio.SVCLib.Core.Util;

namespace PelroRio.Services.DocumentGeneration
{
    /// <summary>
    ///  Reuters class use to get API data 
    /// </summary>
    class Reuters
    {
        /// <summary>
        /// Shared settings. ODealLevelParameter supplies the category, identifiers and template
        /// code, and OConfigDataList supplies the month count for the request window.
        /// </summary>
        CommonVariables OCommonVariables;
        LogMessages OLogMessages = null;

        /// <summary>
        /// Constractor of Reuters class
        /// </summary>
        /// <param name="PLogMessages"></param>
        /// <param name="PCommonVariables"></param>
        internal Reuters(LogMessages PLogMessages, CommonVariables PCommonVariables)
        {
            OLogMessages = PLogMessages;
            OCommonVariables = PCommonVariables;
        }

        /// <summary>
        /// Api chart data.
        /// </summary>
        /// <param name="DtChart"></param>
        public void APIChartData(ref DataTable DtChart)
        {
            DataTable DtApiData = null;
            string sXMLData = string.Empty;
            try
            {
                // XmlSerializer cannot write a DataTable whose TableName is not set, so each table
                // is named before it is serialized for the debug log.
                DtChart.TableName = "dummyChart";
                DtChart.AcceptChanges();
                using (MemoryStream mStream = new MemoryStream())
                {
                    using (TextWriter tw = new StreamWriter(mStream))
                    {
                        XmlSerializer writer = new XmlSerializer(typeof(DataTable));
                        writer.Serialize(tw, DtChart);
                        sXMLData = Encoding.UTF8.GetString(mStream.ToArray());
                    }
                }
                // The table is logged as XML before any change, again for the raw service result
                // and once more at the end, so the three stages can be compared in the debug log.
                OLogMessages.DebugLog("Before API : " + sXMLData);
                sXMLData = string.Empty;

                OLogMessages.DebugLog("Start : In Chart API Calling.");

                DtApiData = new DataTable("DummyApiData");

                OLogMessages.DebugLog("Start : Get Chart Data usign API.");

                // Exceptions from the request or the parser are not handled here and pass up
                // through the catch below to the caller.
                DtApiData = APIData();

                DtApiData.TableName = "DummyApiData";
                DtApiData.AcceptChanges();

                using (MemoryStream mStream = new MemoryStream())
                {
                    using (TextWriter tw = new StreamWriter(mStream))
                    {
                        XmlSerializer writer = new XmlSerializer(typeof(DataTable));
                        writer.Serialize(tw, DtApiData);
                        sXMLData = Encoding.UTF8.GetString(mStream.ToArray());
                    }
                }
                OLogMessages.DebugLog("Json API : " + sXMLData);
                sXMLData = string.Empty;

                OLogMessages.DebugLog("End : Get Chart Data usign API.");

                // Work continues only if the reply has a Trade Date column and at least one row
                // whose Trade Date is not the literal text 'null'. Otherwise the else branch
                // throws, naming Bloomberg when Category is BBG in any letter case and Reuters
                // otherwise.
                if (DtApiData.Columns.Contains("Trade Date") && DtApiData.Select("[Trade Date] <>'null'").Length > 0)
                {
                    OLogMessages.DebugLog("Start : Prepare Data table for chart drawing.");

                    // The loop walks backwards so that RemoveAt never shifts a column that has not
                    // yet been checked. Names are matched by substring, so a column such as
                    // Alternate Close Price survives this pass because it contains Close Price.
                    for (int i = DtApiData.Columns.Count - 1; i >= 0; i--)
                    {
                        if (!DtApiData.Columns[i].ColumnName.Contains("Trade Date") &&
                                !DtApiData.Columns[i].ColumnName.Contains("Close Price") &&
                                !DtApiData.Columns[i].ColumnName.Contains("RowIndex"))
                        {
                            DtApiData.Columns.RemoveAt(i);
                        }
                        DtApiData.AcceptChanges();
                    }

                    // Remove Not required columns
                    for (int i = DtApiData.Columns.Count - 1; i >= 0; i--)
                    {

                        // This second pass removes the Close Price variants that the substring
                        // test above let through, leaving Trade Date, Close Price and RowIndex.
                        if (DtApiData.Columns[i].ColumnName.Contains("Alternate Close Price") ||
                                DtApiData.Columns[i].ColumnName.Contains("Universal Close Price Date") ||
                                DtApiData.Columns[i].ColumnName.Contains("Last Updated Close Price Date"))
                        {
                            DtApiData.Columns.RemoveAt(i);
                        }
                        DtApiData.AcceptChanges();
                    }

                    // This needs a column named exactly Close Price. The later filter refers to it
                    // by its new name, Closing Price.
                    DtApiData.Columns["Close Price"].ColumnName = "Closing Price";

                    // Each level column is added only when the caller's table has it, and each is
                    // added as a string column. Accrual Barrier is added only for the DRA template
                    // code.
                    if (DtChart.Columns.Contains("Strike"))
                        DtApiData.Columns.Add("Strike");

                    if (DtChart.Columns.Contains("Strike2"))
                        DtApiData.Columns.Add("Strike2");

                    if (DtChart.Columns.Contains("KO"))
                        DtApiData.Columns.Add("KO");

                    if (DtChart.Columns.Contains("KI"))
                        DtApiData.Columns.Add("KI");

                    if (OCommonVariables.ODealLevelParameter.TransactionTemplateCode == "DRA")
                    {
                        if (DtChart.Columns.Contains("Accrual Barrier"))
                            DtApiData.Columns.Add("Accrual Barrier");
                    }

                    DtApiData.AcceptChanges();

                    OLogMessages.DebugLog("Start : Adding Data into table which is used for chart drawing.");
                    // Every price row gets the same level values, taken from row 0 of the caller's
                    // table, so a caller table with any of these columns must have at least one
                    // row. For example, Strike 105 in row 0 puts 105 on every dated row, giving a
                    // flat line beside the price series.
                    for (int i = 0; i <= DtApiData.Rows.Count - 1; i++)
                    {
                        if (DtChart.Columns.Contains("Strike"))
                            DtApiData.Rows[i]["Strike"] = DtChart.Rows[0]["Strike"].ToString();

                        if (DtChart.Columns.Contains("Strike2"))
                            DtApiData.Rows[i]["Strike2"] = DtChart.Rows[0]["Strike2"].ToString();

                        if (DtChart.Columns.Contains("KO"))
                            DtApiData.Rows[i]["KO"] = DtChart.Rows[0]["KO"].ToString();

                        if (DtChart.Columns.Contains("KI"))
                            DtApiData.Rows[i]["KI"] = DtChart.Rows[0]["KI"].ToString();

                        if (OCommonVariables.ODealLevelParameter.TransactionTemplateCode == "DRA")
                        {
                            if (DtChart.Columns.Contains("Accrual Barrier"))
                                DtApiData.Rows[i]["Accrual Barrier"] = DtChart.Rows[0]["Accrual Barrier"].ToString();
                        }

                        // Convert.ToDateTime parses with the current culture, and the date is
                        // stored back as text with day, abbreviated month and four-digit year. A
                        // row whose Trade Date is the text null makes this throw.
                        DtApiData.Rows[i]["Trade Date"] = Convert.ToDateTime(DtApiData.Rows[i]["Trade Date"]).ToString("dd-MMM-yyyy");

                        DtApiData.AcceptChanges();
                    }

                    OLogMessages.DebugLog("End : Adding Data into table which is used for chart drawing.");

                    // Convert.ToDecimal of a null string gives 0, so rows with a missing Closing
                    // Price or the literal text 'null' are dropped along with zero or negative prices.
                    // Other non-numeric text throws FormatException. If no row passes, CopyToDataTable
                    // throws InvalidOperationException.
                    var data = from dRow in DtApiData.AsEnumerable() where dRow.Field<string>("Closing Price") != "null" && Convert.ToDecimal(dRow.Field<string>("Closing Price")) > Convert.ToDecimal(0) select dRow;
                    // Because the parameter is ref, the caller receives the filtered copy rather
                    // than its original table.
                    DtChart = null;
                    DtChart = new DataTable("API");
                    DtChart = data.CopyToDataTable();

                    DataView dv = DtChart.DefaultView;
                    // RowIndex holds the reply's order, starting at 0, so sorting it descending
                    // reverses the series. With indexes 0, 1, 2 the rows come out as 2, 1, 0. The
                    // column is then removed because it is needed only for this sort.
                    dv.Sort = "RowIndex DESC";
                    DataTable dTable = dv.ToTable();

                    DtChart = dTable;
                    DtChart.Columns.Remove("RowIndex");

                    DtChart.AcceptChanges();
                    // The final table carries the same name, dummyChart, that the caller's table
                    // was given on entry.
                    DtChart.TableName = "dummyChart";

                    DtChart.AcceptChanges();


                    using (MemoryStream mStream = new MemoryStream())
                    {
                        using (TextWriter tw = new StreamWriter(mStream))
                        {
                            XmlSerializer writer = new XmlSerializer(typeof(DataTable));
                            writer.Serialize(tw, DtChart);
                            sXMLData = Encoding.UTF8.GetString(mStream.ToArray());
                        }
                    }
                    OLogMessages.DebugLog("After API : " + sXMLData);
                    sXMLData = string.Empty;

                    OLogMessages.DebugLog("Start : Prepare Data table for chart drawing.");
                }
                else
                {
                    if (OCommonVariables.ODealLevelParameter.Category.ToUpper() == "BBG")
                        throw new Exception("Bloomberg Reruns invalid data , unable to generate chart.");
                    else
                        throw new Exception("Reuters Reruns invalid data , unable to generate chart.");
                }

                OLogMessages.DebugLog("End : In Chart API Calling..");
            }
            catch (Exception ex)
            { throw ex; }
            finally
            {
                // Only the intermediate service table is disposed here, and DtChart is left for
                // the caller.
                if (DtApiData != null) { DtApiData.Dispose(); DtApiData = null; }
                sXMLData = string.Empty;
            }
        }

        /// <summary>
        /// Api data.
        /// </summary>
        private DataTable APIData()
        {
            string sShareName = string.Empty;
            string SreutersApiUrl = string.Empty;
            string sFromDate = string.Empty;
            Stream dataStream = null;
            Byte[] byteArray = null;
            string json = string.Empty;
            StringBuilder objBuilder = null;
            Database oDatabase = null;
            DataTable dtResult = null;
            // The number of minutes to wait for the service. It is replaced from the INI setting,
            // with "5" passed as the fallback.
            int iResponseTimeout = 5;

            try
            {
                oDatabase = new Database(OLogMessages, OCommonVariables);

                // Category BBG selects the Bloomberg code and the BloombergApiUrl key. Any other
                // value selects Misc2 and the RoutersApiUrl key.
                if (OCommonVariables.ODealLevelParameter.Category == "BBG")
                    sShareName = OCommonVariables.ODealLevelParameter.BloombergCode;
                else
                    sShareName = OCommonVariables.ODealLevelParameter.Misc2;

                OLogMessages.DebugLog("Share Name :" + sShareName);

                if (OCommonVariables.ODealLevelParameter.Category == "BBG")
                    SreutersApiUrl = Convert.ToString(PELRORIO_INI_READER.Instance().Read("DocGen", "BloombergApiUrl", ""));
                else
                    SreutersApiUrl = Convert.ToString(PELRORIO_INI_READER.Instance().Read("DocGen", "RoutersApiUrl", ""));

                // Convert.ToInt32 throws FormatException if the setting is not a whole number.
                iResponseTimeout = Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("DocGen", "APIResponseTimeOut", "5"));

                OLogMessages.DebugLog("API Response timeout  :" + iResponseTimeout.ToString());

                OLogMessages.DebugLog("API Url :" + SreutersApiUrl.ToString());

                string sFromDate1 = string.Empty;
                string sEndDate1 = string.Empty;

                // The window runs from today minus ReutersApiDataMonthCount months up to today. A
                // count of 6 asks for the six months of prices ending today.
                sFromDate1 = DateTime.Now.AddMonths(-OCommonVariables.OConfigDataList.ReutersApiDataMonthCount).ToString("dd-MMM-yyyy");
                sEndDate1 = DateTime.Now.ToString("dd-MMM-yyyy");

                // The body is built as text. It holds the date range, the two field names the
                // parser later turns into columns, and one identifier entry of type Ric carrying
                // the share name and BBGType.
                objBuilder = new StringBuilder();
                objBuilder.Append("{");
                objBuilder.Append("\"FromDate\":\"" + sFromDate1.ToString() + "\",");
                objBuilder.Append("\"ToDate\":\"" + sEndDate1.ToString() + "\",");
                objBuilder.Append("\"ContentFieldNames\":[\"Trade Date\",\"Close Price\"],");
                objBuilder.Append("\"IdentifierList\":[{\"Identifier\": \"" + sShareName + "\",\"IdentifierType\": \"Ric\",\"BBGType\": \"" + OCommonVariables.ODealLevelParameter.BBGType + "\"}]");
                objBuilder.Append("}"); ;


                OLogMessages.DebugLog("Service Param :" + objBuilder.ToString());

                var request = WebRequest.Create(SreutersApiUrl) as HttpWebRequest;
                request.Method = "POST";
                request.ContentType = "application/json";

                OLogMessages.DebugLog("HttpWebRequest request method : " + "POST");
                OLogMessages.DebugLog("HttpWebRequest request content type : " + "application/json");

                OLogMessages.DebugLog("Start : Set API Response timeout  :" + iResponseTimeout.ToString());
                // The setting is in minutes and Timeout is in milliseconds, so 5 becomes 5 × 60 ×
                // 1000 = 300000.
                request.Timeout = iResponseTimeout * 60 * 1000;
                OLogMessages.DebugLog("End : Set API Response timeout  :" + iResponseTimeout.ToString());

                byteArray = Encoding.UTF8.GetBytes(objBuilder.ToString());

                // The body must be fully written and the request stream closed before GetResponse
                // sends the request.
                dataStream = request.GetRequestStream();
                dataStream.Write(byteArray, 0, byteArray.Length);
                dataStream.Close();

                using (var response = request.GetResponse() as HttpWebResponse)
                {
                    // HttpWebRequest already throws WebException for error statuses. This test
                    // turns any other non-200 status into an exception carrying the status text.
                    if (response.StatusCode != HttpStatusCode.OK)
                    {
                        throw new Exception(String.Format(
                            "Server error (HTTP {0}: {1}).",
                            response.StatusCode,
                            response.StatusDescription));
                    }

                    System.IO.Stream responseStream = response.GetResponseStream();
                    System.IO.StreamReader reader = new System.IO.StreamReader(responseStream);
                    json = reader.ReadToEnd();
                }

                OLogMessages.DebugLog("HttpWeb  Response : " + json.ToString());

                OLogMessages.DebugLog("Start : Get DataTable from HttpWeb Response Json.");

                dtResult = new DataTable("ApiChart");
                dtResult = JsonStringToDataTable(json);

                OLogMessages.DebugLog("End : Get DataTable from HttpWeb Response Json.");
                return dtResult;
            }
            catch (Exception ex)
            { throw ex; }
            finally
            {
                sShareName = string.Empty;
                SreutersApiUrl = string.Empty;
                sFromDate = string.Empty;
                dataStream = null;
                byteArray = null;
                json = string.Empty;
                objBuilder = null;
                oDatabase = null;
                if (dtResult != null) { dtResult.Dispose(); dtResult = null; }
            }
        }

        /// <summary>
        /// Json String to Data Table.
        /// </summary>
        /// <param name="jsonString"></param>
        private DataTable JsonStringToDataTable(string jsonString)
        {
            DataTable dataTable = null;
            List<string> ColumnsName = null;
            // Removing every square bracket and splitting on "},{" turns a flat array of objects
            // into one string per record. For example, [{"A":"1"},{"A":"2"}] gives {"A":"1" and
            // "A":"2"}. This works only when records have no nested objects or arrays and no
            // brackets inside values.
            string[] jsonStringArray = Regex.Split(jsonString.Replace("[", "").Replace("]", ""), "},{");
            try
            {
                dataTable = new DataTable();
                ColumnsName = new List<string>();
                foreach (string jSA in jsonStringArray)
                {
                    // Braces are stripped and the record is split on commas, so each piece is
                    // expected to be one "name":value pair. A comma inside a value would split
                    // that pair in two.
                    string[] jsonStringData = Regex.Split(jSA.Replace("{", "").Replace("}", ""), ",");
                    foreach (string ColumnsNameData in jsonStringData)
                    {
                        try
                        {
                            int idx = ColumnsNameData.IndexOf(":");
                            // idx is the first colon, and stopping one character before it drops
                            // the closing quote of the name, while Replace drops the opening one.
                            // So "Close Price":"101.5" yields Close Price. A piece without a colon
                            // gives idx -1, Substring throws, and the error is rethrown with the
                            // piece in its message.
                            string ColumnsNameString = ColumnsNameData.Substring(0, idx - 1).Replace("\"", "");
                            if (!ColumnsName.Contains(ColumnsNameString))
                            {
                                ColumnsName.Add(ColumnsNameString);
                            }
                        }
                        catch (Exception ex)
                        {
                            throw new Exception(string.Format("Error Parsing Column Name : {0} :" + ex.ToString(), ColumnsNameData));
                        }
                    }
                    // Column names come only from the first record. A key that appears only in
                    // later records has no column, so assigning it below throws and is logged.
                    break;
                }
                foreach (string AddColumnName in ColumnsName)
                {
                    dataTable.Columns.Add(AddColumnName);
                }

                // RowIndex records each record's position from 0 upward, so APIChartData can
                // reverse the order after filtering.
                dataTable.Columns.Add("RowIndex", typeof(int));
                dataTable.AcceptChanges();

                int RowIndex = 0;

                foreach (string jSA in jsonStringArray)
                {
                    string[] jsonStringData = Regex.Split(jSA.Replace("{", "").Replace("}", ""), ",");
                    DataRow nr = dataTable.NewRow();
                    foreach (string rowData in jsonStringData)
                    {
                        try
                        {
                            int idx = rowData.IndexOf(":");
                            string RowColumns = rowData.Substring(0, idx - 1).Replace("\"", "");
                            // Everything after the first colon is stored as text with its quotes
                            // removed. A JSON null therefore becomes the string null, which is
                            // what APIChartData's 'null' tests look for.
                            string RowDataString = rowData.Substring(idx + 1).Replace("\"", "");
                            nr[RowColumns] = RowDataString;
                        }
                        catch (Exception ex)
                        {
                            // A bad pair is logged and skipped, so the row is still added with
                            // that column left empty.
                            OLogMessages.ErrorLog(" JsonStringToDataTable :" + ex.ToString(), null);
                            ex = null;
                        }
                    }

                    nr["RowIndex"] = RowIndex;
                    dataTable.Rows.Add(nr);
                    RowIndex++;
                }

                return dataTable;
            }
            catch (Exception ex)
            { throw ex; }
            finally
            {
                if (dataTable != null) { dataTable.Dispose(); dataTable = null; }
                ColumnsName = null;
                jsonStringArray = null;
            }
        }
    }
}
