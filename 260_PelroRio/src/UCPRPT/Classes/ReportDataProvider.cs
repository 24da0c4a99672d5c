/*
 * Builds and runs a SQL report query from one row of report configuration, which it reads from the
 * Reports table by serial number. It also reads and updates token rows. The constructor loads that
 * row into reportMetaData, and later methods read values from its first row. Column names combine
 * a clause word with a slot number (SELECT1, WHERE1, OPERATOR1, FIELD1, W_CONDITION1, ORDERBY1,
 * SUM1 and so on), which says where the stored value goes. GetReportData calls PrepareSQL, which
 * builds a detail SELECT, appends UNION ALL aggregate blocks when a GROUPBY value and SUM, AVERAGE
 * or COUNT slots are set, and finishes with an ORDER BY. Small getters return single configured
 * values such as filter keys and chart axis fields.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.UCPRPT.Logger;

namespace PelroRio.UCPRPT.Classes
{

    /// <summary>
    /// ReportDataProvider
    /// </summary>
    internal class ReportDataProvider
    {
        /// <summary>
        /// reportMetaData
        /// </summary>
        private DataTable reportMetaData;
        /// <summary>
        /// SupportedChartTypes
        /// </summary>
        private const string SupportedChartTypes = "BAR CHART|PIE CHART";
        /// <summary>
        /// ReportDataProvider
        /// </summary>
        internal ReportDataProvider(string SerialNo, ref string ErrorMessage)
        {
            // Stores null when the serial number is empty or no Reports row matches, and
            // ErrorMessage then says why. Every method that reads reportMetaData checks for null
            // first and treats it as "no report configured".
            reportMetaData = GetReportMetaData(SerialNo, ref ErrorMessage);
        }
        /// <summary>
        /// GetFieldNamesStartsWith
        /// </summary>
        private List<string> GetFieldNamesStartsWith(DataColumnCollection ColumnCollection, string MatchExpresion)
        {
            // Returns, in column order, the names whose upper-cased form begins with the trimmed,
            // upper-cased prefix, so "select" and "SELECT" match alike. For example, prefix
            // "WHERE" picks WHERE1 and WHERE2 but not W_CONDITION1. A null or column-less
            // collection gives null, while a collection with no match gives an empty list.
            if (ColumnCollection == null || ColumnCollection.Count <= 0)
            {
                return null;
            }
            return ColumnCollection.Cast<DataColumn>().Select(x => x.ColumnName).Where(x => x.ToUpper().StartsWith(MatchExpresion.Trim().ToUpper())).ToList();
        }
        /// <summary>
        /// GetFieldNamesEndsWith
        /// </summary>
        private List<string> GetFieldNamesEndsWith(DataColumnCollection ColumnCollection, string MatchExpresion)
        {
            // Works like the prefix search but compares the end of each upper-cased name. It gives
            // null for a null or column-less collection and otherwise a list that may be empty.
            if (ColumnCollection == null || ColumnCollection.Count <= 0)
            {
                return null;
            }
            return ColumnCollection.Cast<DataColumn>().Select(x => x.ColumnName).Where(x => x.ToUpper().EndsWith(MatchExpresion.Trim().ToUpper())).ToList();
        }
        /// <summary>
        /// GetReportFieldsFor
        /// </summary>
        private SortedDictionary<int, string> GetReportFieldsFor(string SQLClause, List<string> MetaTable_FieldNames)
        {
            // Maps slot number to column name by deleting the clause word and parsing what
            // remains, so "SELECT12" becomes key 12. A name whose remainder is not an integer,
            // such as "SELECTED", is silently dropped. The SortedDictionary keeps keys ascending,
            // which fixes the order of columns, conditions and sort fields in the generated SQL
            // whatever the table's column order.
            SortedDictionary<int, string> oReturnValue = new SortedDictionary<int, string>();
            int iKeyValue;
            foreach (string sFieldName in MetaTable_FieldNames)
            {
                // The name is upper-cased before Replace, so SQLClause must be upper case to be
                // removed, as every caller passes it. Replace removes every occurrence of the
                // word, not only the leading one.
                if (int.TryParse(sFieldName.Trim().ToUpper().Replace(SQLClause, ""), out iKeyValue))
                {
                    // Add throws ArgumentException when two names parse to the same number, for
                    // example SELECT1 and SELECT01, so slot numbers must be unique within a
                    // clause.
                    oReturnValue.Add(iKeyValue, sFieldName);
                }
            }
            return oReturnValue;
        }
        /// <summary>
        /// PrepareSQL
        /// </summary>
        private StringBuilder PrepareSQL(DataTable dtMetaData, ReportLogger oLogger)
        {
            // Assembles the full statement from the first metadata row: a detail SELECT over the
            // ReportName source, a WHERE built from numbered condition slots, optional UNION ALL
            // aggregate blocks, then an ORDER BY. It returns null when the table has no rows or no
            // ReportName value, and GetReportData passes that on as a null result. Exceptions are
            // caught only to be rethrown.
            try
            {
                if (dtMetaData.Rows.Count <= 0)
                {
                    return null;
                }
                // ReportName is the source that every generated FROM reads. It is inserted
                // verbatim, not bracketed, so it may carry a database or schema prefix.
                if (dtMetaData.Columns.Contains("ReportName") == false || dtMetaData.Rows[0].IsNull("ReportName"))
                {
                    return null;
                }
                StringBuilder oSQL_Select_From;
                // Each clause prefix is collected separately; once they become number-keyed maps,
                // slot i of WHERE, OPERATOR, FIELD and W_CONDITION together form condition i.
                List<string> SelectFieldNames = GetFieldNamesStartsWith(dtMetaData.Columns, "SELECT");
                if (SelectFieldNames != null)
                    LogDebug(oLogger, "SelectFieldNames.Count = " + SelectFieldNames.Count.ToString());
                List<string> WhereFieldNames = GetFieldNamesStartsWith(dtMetaData.Columns, "WHERE");
                if (WhereFieldNames != null)
                    LogDebug(oLogger, "WhereFieldNames.Count = " + WhereFieldNames.Count.ToString());
                List<string> OperatorFieldNames = GetFieldNamesStartsWith(dtMetaData.Columns, "OPERATOR");
                if (OperatorFieldNames != null)
                    LogDebug(oLogger, "OperatorFieldNames.Count = " + OperatorFieldNames.Count.ToString());
                List<string> WhereValueFieldNames = GetFieldNamesStartsWith(dtMetaData.Columns, "FIELD");
                if (WhereValueFieldNames != null)
                    LogDebug(oLogger, "WhereValueFieldNames.Count = " + WhereValueFieldNames.Count.ToString());
                List<string> WhereLogicalOperatorFieldNames = GetFieldNamesStartsWith(dtMetaData.Columns, "W_CONDITION");
                if (WhereLogicalOperatorFieldNames != null)
                    LogDebug(oLogger, "WhereLogicalOperatorFieldNames.Count = " + WhereLogicalOperatorFieldNames.Count.ToString());
                SortedDictionary<int, string> selectFields = GetReportFieldsFor("SELECT", SelectFieldNames);
                if (selectFields != null)
                    LogDebug(oLogger, "selectFields.Count = " + selectFields.Count.ToString());
                SortedDictionary<int, string> whereFields = GetReportFieldsFor("WHERE", WhereFieldNames);
                if (whereFields != null)
                    LogDebug(oLogger, "whereFields.Count = " + whereFields.Count.ToString());
                SortedDictionary<int, string> operators = GetReportFieldsFor("OPERATOR", OperatorFieldNames);
                if (operators != null)
                    LogDebug(oLogger, "operators.Count = " + operators.Count.ToString());
                SortedDictionary<int, string> whereFieldValues = GetReportFieldsFor("FIELD", WhereValueFieldNames);
                if (whereFieldValues != null)
                    LogDebug(oLogger, "whereFieldValues.Count = " + whereFieldValues.Count.ToString());
                SortedDictionary<int, string> whereLogicalOperatorValues = GetReportFieldsFor("W_CONDITION", WhereLogicalOperatorFieldNames);
                if (whereLogicalOperatorValues != null)
                    LogDebug(oLogger, "whereLogicalOperatorValues.Count = " + whereLogicalOperatorValues.Count.ToString());
                // Get Sum of Aggregates to show
                string sumAggregateSQL = GetAggregateSUMUNIONSQL(selectFields, whereFields, operators, whereFieldValues, whereLogicalOperatorValues, oLogger);
                // The three aggregate builders return string.Empty, not null, when no aggregate
                // applies, and the later != string.Empty tests depend on that.
                if (sumAggregateSQL != null)
                    LogDebug(oLogger, "sumAggregateSQL = " + sumAggregateSQL);
                // Get AVG Aggregates to show
                string avgAggregateSQL = GetAggregateAVGUNIONSQL(selectFields, whereFields, operators, whereFieldValues, whereLogicalOperatorValues, oLogger);
                if (avgAggregateSQL != null)
                    LogDebug(oLogger, "avgAggregateSQL = " + avgAggregateSQL);
                // Get Count of Aggregates to show
                string countAggregateSQL = GetAggregateCOUNTUNIONSQL(selectFields, whereFields, operators, whereFieldValues, whereLogicalOperatorValues, oLogger);
                if (countAggregateSQL != null)
                    LogDebug(oLogger, "countAggregateSQL = " + countAggregateSQL);

                string sComma = "";
                oSQL_Select_From = new StringBuilder();
                // When any aggregate block will follow, detail rows get a leading '' column named
                // [   ]. The aggregate rows put 'SUM', 'AVG' or 'COUNT' in the same position, so
                // both sides of each UNION ALL have the same column count.
                if (sumAggregateSQL != string.Empty || avgAggregateSQL != string.Empty || countAggregateSQL != string.Empty)
                    oSQL_Select_From.Append(" SELECT '' AS [   ], ");
                else
                    oSQL_Select_From.Append(" SELECT ");
                // SELECT
                DataRow oMetaData = dtMetaData.Rows[0];
                foreach (KeyValuePair<int, string> kv in selectFields)
                {
                    // A blank slot is skipped without using a comma, so SELECT1="Scheme", a blank
                    // SELECT2 and SELECT3="Amount" give " [Scheme], [Amount]".
                    if (oMetaData.IsNull(kv.Value) || oMetaData[kv.Value].ToString() == string.Empty)
                    {
                        continue;
                    }
                    oSQL_Select_From.Append(sComma).Append(" [").Append(oMetaData[kv.Value]).Append("]");
                    sComma = ",";
                }
                if (oSQL_Select_From != null)
                    LogDebug(oLogger, "SELECT SQL = " + oSQL_Select_From.ToString());
                // FROM
                oSQL_Select_From.Append(" FROM ").Append(oMetaData["ReportName"].ToString()).Append(" WITH(NOLOCK) ");
                if (oSQL_Select_From != null)
                    LogDebug(oLogger, "SELECT+FROM SQL = " + oSQL_Select_From.ToString());
                // WHERE
                oSQL_Select_From.Append(" WHERE 1 = 1 ");
                // Conditions run only up to the smallest of the four slot counts, and the loop
                // looks slots up by key 1, 2, 3 and so on. Condition slots must therefore be
                // numbered from 1 without gaps: with WHERE1 and WHERE3 but no WHERE2, reading key
                // 2 throws KeyNotFoundException. The constant "WHERE 1 = 1" lets every condition
                // start with its connector.
                int iMin = new int[] { whereFields.Count, operators.Count, whereFieldValues.Count, whereLogicalOperatorValues.Count }.Min();
                for (int i = 1; i <= iMin; i++)
                {
                    // A blank WHERE slot drops the whole condition, including its operator, value
                    // and connector.
                    if (oMetaData.IsNull(whereFields[i]) || oMetaData[whereFields[i]].ToString() == string.Empty)
                    {
                        continue;
                    }
                    // A blank W_CONDITIONi means AND. For example, WHERE1="Status", OPERATOR1="=",
                    // FIELD1="Open" with a blank W_CONDITION1 gives " AND [Status] = " followed by
                    // Core_String.QuotedString("Open"). A stored connector such as "OR" is
                    // appended as written with no leading space, which relies on the earlier text
                    // ending in a space.
                    if (oMetaData.IsNull(whereLogicalOperatorValues[i]) == true || oMetaData[whereLogicalOperatorValues[i]].ToString() == string.Empty)
                    {
                        oSQL_Select_From.Append(" AND ");
                    }
                    else
                    {
                        oSQL_Select_From.Append(oMetaData[whereLogicalOperatorValues[i]]).Append(" ");
                    }
                    oSQL_Select_From.Append("[").Append(oMetaData[whereFields[i].Trim()]).Append("]").Append(" ");
                    // The operator value goes into the SQL verbatim, so it must be an SQL
                    // comparison such as =, <> or LIKE. Only the compared value passes through
                    // Core_String.QuotedString.
                    oSQL_Select_From.Append(oMetaData[operators[i]]).Append(" ");
                    oSQL_Select_From.Append(Core_String.QuotedString(oMetaData[whereFieldValues[i]].ToString())).Append(" ");
                }
                if (oSQL_Select_From != null)
                    LogDebug(oLogger, "SELECT+FROM+WHERE SQL = " + oSQL_Select_From.ToString());
                // Records whether any aggregate block was appended, so the ORDER BY can sort each
                // group's detail rows next to its aggregate rows.
                bool bSortWithGroupByFieldFirst = false;
                // Blocks are always appended in the order SUM, AVG, COUNT, each after a UNION ALL
                // line. The ORDER BY added afterwards sorts the combined result, not only the
                // detail query.
                if (sumAggregateSQL != string.Empty)
                {
                    oSQL_Select_From.AppendLine();
                    oSQL_Select_From.AppendLine(" UNION ALL ");
                    oSQL_Select_From.AppendLine(sumAggregateSQL);
                    bSortWithGroupByFieldFirst = true;
                    if (oSQL_Select_From != null)
                        LogDebug(oLogger, "SELECT+FROM+WHERE::SUM_AGGREGATE_UNION_ALL SQL = " + oSQL_Select_From.ToString());
                }
                if (avgAggregateSQL != string.Empty)
                {
                    oSQL_Select_From.AppendLine();
                    oSQL_Select_From.AppendLine(" UNION ALL ");
                    oSQL_Select_From.AppendLine(avgAggregateSQL);
                    bSortWithGroupByFieldFirst = true;
                    if (oSQL_Select_From != null)
                        LogDebug(oLogger, "SELECT+FROM+WHERE::SUM_AGGREGATE_UNION_ALL::AVG_AGGREGATE_UNION_ALL SQL = " + oSQL_Select_From.ToString());
                }
                if (countAggregateSQL != string.Empty)
                {
                    oSQL_Select_From.AppendLine();
                    oSQL_Select_From.AppendLine(" UNION ALL ");
                    oSQL_Select_From.AppendLine(countAggregateSQL);
                    bSortWithGroupByFieldFirst = true;
                    if (oSQL_Select_From != null)
                        LogDebug(oLogger, "SELECT+FROM+WHERE::SUM_AGGREGATE_UNION_ALL::AVG_AGGREGATE_UNION_ALL::COUNT_AGGREGATE_UNION_ALL SQL = " + oSQL_Select_From.ToString());
                }
                // ORDER BY
                List<string> OrderByFieldNames = GetFieldNamesStartsWith(dtMetaData.Columns, "ORDERBY");
                // ORDERBYi values become sort expressions in slot order.
                SortedDictionary<int, string> orderByActualFields = GetReportFieldsFor("ORDERBY", OrderByFieldNames);
                // AppendLine runs even when GetOrderByClause returns an empty string, and then it
                // adds only a line break.
                oSQL_Select_From.AppendLine(GetOrderByClause(bSortWithGroupByFieldFirst, orderByActualFields, oMetaData));
                if (oSQL_Select_From != null)
                    LogDebug(oLogger, "SELECT+FROM+WHERE::SUM_AGGREGATE_UNION_ALL::AVG_AGGREGATE_UNION_ALL::COUNT_AGGREGATE_UNION_ALL::ORDER_BY SQL = " + oSQL_Select_From.ToString());

                // The builder itself is returned, and GetReportData calls ToString on it before
                // running it.
                return oSQL_Select_From;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// GetOrderByClause
        /// </summary>
        private string GetOrderByClause(bool SortWithGroupByFieldFirst, SortedDictionary<int, string> orderByActualFields, DataRow metdataRow)
        {
            // Builds " ORDER BY ..." or an empty string. With aggregates, group column "Scheme"
            // and ORDERBY1="TradeDate", the result is " ORDER BY Scheme, [   ], TradeDate".
            // Sorting by the group column and then the label column puts each group's detail rows,
            // labelled '', ahead of its rows labelled 'AVG', 'COUNT' and 'SUM'. The group column
            // is not bracketed here, and ORDERBY values are inserted verbatim, so a value may
            // include a direction such as "TradeDate DESC".
            StringBuilder sbOrderByClause = new StringBuilder();
            if (SortWithGroupByFieldFirst)
            {
                string sGroupByField = GetGroupByColumnName();
                if (sGroupByField != string.Empty)
                {
                    sbOrderByClause.Append(sGroupByField + ", [   ]");
                }
            }
            // The comma starts as "," only when the group prefix was written, so the first ORDERBY
            // value either follows it after a comma or opens the list.
            string sComma = sbOrderByClause.Length > 0 ? "," : string.Empty;
            foreach (KeyValuePair<int, string> kv in orderByActualFields)
            {
                if (metdataRow.IsNull(kv.Value) || metdataRow[kv.Value].ToString() == string.Empty)
                {
                    continue;
                }
                sbOrderByClause.Append(sComma).Append(" ").Append(metdataRow[kv.Value]);
                sComma = ",";
            }
            if (sbOrderByClause.Length > 0)
            {
                // The keyword is added at the front only when something was collected, so with no
                // sort slots and no aggregates the method returns an empty string.
                sbOrderByClause.Insert(0, " ORDER BY ");
            }
            return sbOrderByClause.ToString();
        }
        /// <summary>
        /// GetAggregateFields
        /// </summary>
        private List<string> GetAggregateFields(DataRow row, SortedDictionary<int, string> aggregateFieldValues)
        {
            // Returns the non-blank values of the given slot columns in slot order. These are real
            // column names, which the aggregate builders compare with the SELECT values by exact,
            // case-sensitive match.
            List<string> list = new List<string>();
            foreach (KeyValuePair<int, string> item in aggregateFieldValues)
            {
                if (row.IsNull(item.Value) || row[item.Value].ToString() == string.Empty)
                {
                    continue;
                }
                list.Add(row[item.Value].ToString());
            }
            return list;
        }
        /// <summary>
        /// GetGroupByColumnName
        /// </summary>
        private string GetGroupByColumnName()
        {
            // Takes the first column, in column order, whose name starts with GROUPBY and reads
            // its value through GetReportFieldName. That call needs the name to be a unique
            // prefix, so columns GROUPBY1 and GROUPBY10 make "GROUPBY1" match twice and the result
            // is empty. An empty result turns off all aggregate blocks and the group-first sort.
            // This method reads the reportMetaData field, not the table passed to PrepareSQL.
            if (reportMetaData == null)
            {
                return string.Empty;
            }
            List<string> sumFieldNames = GetFieldNamesStartsWith(reportMetaData.Columns, "GROUPBY");
            if (sumFieldNames.Count <= 0)
            {
                return string.Empty;
            }
            string groupByColumnName = GetReportFieldName(sumFieldNames[0]);
            if (groupByColumnName == string.Empty)
            {
                return string.Empty;
            }
            return groupByColumnName;
        }
        /// <summary>
        /// GetAggregateSUMUNIONSQL
        /// </summary>
        private string GetAggregateSUMUNIONSQL(SortedDictionary<int, string> selectFields, SortedDictionary<int, string> whereFields, SortedDictionary<int, string> operators, SortedDictionary<int, string> whereFieldValues, SortedDictionary<int, string> whereLogicalOperatorValues, ReportLogger oLogger)
        {
            // Returns a grouped SELECT that gives one 'SUM' row per group-by value. It returns
            // string.Empty when there is no metadata, no group-by value, or no non-blank SUMi
            // slot. It repeats the detail query's SELECT slots and WHERE conditions, so its rows
            // line up with the detail rows and are filtered the same way.
            try
            {
                if (reportMetaData == null)
                {
                    return string.Empty;
                }
                string sGroupByActualFieldName = GetGroupByColumnName();
                LogDebug(oLogger, "Group by field = [" + sGroupByActualFieldName + "]");
                if (sGroupByActualFieldName == string.Empty)
                {
                    return string.Empty;
                }
                List<string> SumOfFieldNames = GetFieldNamesStartsWith(reportMetaData.Columns, "SUM");
                if (SumOfFieldNames != null)
                    LogDebug(oLogger, "SumOfFieldNames.Count = " + SumOfFieldNames.Count.ToString());
                SortedDictionary<int, string> sumOfValues = GetReportFieldsFor("SUM", SumOfFieldNames);
                if (sumOfValues != null)
                    LogDebug(oLogger, "sumOfValues.Count = " + sumOfValues.Count.ToString());
                DataRow oMetaData = reportMetaData.Rows[0];
                List<string> sumOfFields = GetAggregateFields(oMetaData, sumOfValues);
                if (sumOfFields != null)
                    LogDebug(oLogger, "sumOfFields.Count = " + sumOfFields.Count.ToString());
                // no sum fields are specified
                if (sumOfFields.Count <= 0)
                    return string.Empty;
                string sComma = "";
                StringBuilder oSQL_Select_From;
                oSQL_Select_From = new StringBuilder();
                // The label literal fills the [   ] column that PrepareSQL puts first in the
                // detail query.
                oSQL_Select_From.Append(" SELECT 'SUM' AS [   ], ");
                // SELECT
                foreach (KeyValuePair<int, string> kv in selectFields)
                {
                    if (oMetaData.IsNull(kv.Value) || oMetaData[kv.Value].ToString() == string.Empty)
                    {
                        continue;
                    }
                    // Each select slot becomes one output column: SUM([x]) when x is a SUM column,
                    // [x] when x is the group-by column, and NULL AS [x] otherwise. For example,
                    // SELECT1="Scheme", SELECT2="Amount", GROUPBY="Scheme" and SUM1="Amount" give
                    // " SELECT 'SUM' AS [   ],  [Scheme], SUM([Amount])". The SUM test comes first
                    // and is case-sensitive; the group-by test ignores case.
                    if (sumOfFields.Contains(oMetaData[kv.Value].ToString()))
                    {
                        oSQL_Select_From.Append(sComma).Append(" SUM([").Append(oMetaData[kv.Value]).Append("])");
                    }
                    else if (oMetaData[kv.Value].ToString().ToUpper() == sGroupByActualFieldName.ToUpper())
                    {
                        oSQL_Select_From.Append(sComma).Append(" [").Append(oMetaData[kv.Value]).Append("]");
                    }
                    else
                    {
                        oSQL_Select_From.Append(sComma).Append(" NULL AS ").Append(" [").Append(oMetaData[kv.Value]).Append("]");
                    }
                    sComma = ",";
                }
                if (oSQL_Select_From != null)
                    LogDebug(oLogger, "SELECT SQL = " + oSQL_Select_From.ToString());
                // FROM
                oSQL_Select_From.Append(" FROM ").Append(oMetaData["ReportName"].ToString()).Append(" WITH(NOLOCK) ");
                if (oSQL_Select_From != null)
                    LogDebug(oLogger, "SELECT+FROM SQL = " + oSQL_Select_From.ToString());
                // WHERE
                oSQL_Select_From.Append(" WHERE 1 = 1 ");
                // Same slot rules as in PrepareSQL: slots numbered from 1 without gaps, a blank
                // WHERE skips the condition, and a blank connector means AND. Here the stored
                // column value is trimmed before bracketing.
                int iMin = new int[] { whereFields.Count, operators.Count, whereFieldValues.Count, whereLogicalOperatorValues.Count }.Min();
                for (int i = 1; i <= iMin; i++)
                {
                    if (oMetaData.IsNull(whereFields[i]) || oMetaData[whereFields[i]].ToString() == string.Empty)
                    {
                        continue;
                    }
                    if (oMetaData.IsNull(whereLogicalOperatorValues[i]) == true || oMetaData[whereLogicalOperatorValues[i]].ToString() == string.Empty)
                    {
                        oSQL_Select_From.Append(" AND ");
                    }
                    else
                    {
                        oSQL_Select_From.Append(oMetaData[whereLogicalOperatorValues[i]]).Append(" ");
                    }
                    oSQL_Select_From.Append("[").Append(oMetaData[whereFields[i]].ToString().Trim()).Append("]").Append(" ");
                    oSQL_Select_From.Append(oMetaData[operators[i]]).Append(" ");
                    oSQL_Select_From.Append(Core_String.QuotedString(oMetaData[whereFieldValues[i]].ToString())).Append(" ");
                }
                if (oSQL_Select_From != null)
                    LogDebug(oLogger, "SELECT+FROM+WHERE SQL = " + oSQL_Select_From.ToString());
                // Grouping on the group-by column alone is valid SQL because every other output
                // column is either aggregated or a NULL constant.
                oSQL_Select_From.Append(" GROUP BY ");
                oSQL_Select_From.Append("[").Append(sGroupByActualFieldName).Append("]");
                if (oSQL_Select_From != null)
                    LogDebug(oLogger, "SELECT+FROM+WHERE+GROUPBY SQL = " + oSQL_Select_From.ToString());
                return oSQL_Select_From.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// GetAggregateAVGUNIONSQL
        /// </summary>
        private string GetAggregateAVGUNIONSQL(SortedDictionary<int, string> selectFields, SortedDictionary<int, string> whereFields, SortedDictionary<int, string> operators, SortedDictionary<int, string> whereFieldValues, SortedDictionary<int, string> whereLogicalOperatorValues, ReportLogger oLogger)
        {
            // Works like the SUM builder but reads AVERAGEi slots and labels its rows 'AVG'. It
            // returns string.Empty under the same three conditions.
            try
            {
                if (reportMetaData == null)
                {
                    return string.Empty;
                }
                string sGroupByActualFieldName = GetGroupByColumnName();
                if (sGroupByActualFieldName == string.Empty)
                {
                    return string.Empty;
                }
                List<string> AvgOfFieldNames = GetFieldNamesStartsWith(reportMetaData.Columns, "AVERAGE");
                if (AvgOfFieldNames != null)
                    LogDebug(oLogger, "AvgOfFieldNames.Count" + AvgOfFieldNames.Count.ToString());
                SortedDictionary<int, string> avgOfValues = GetReportFieldsFor("AVERAGE", AvgOfFieldNames);
                if (avgOfValues != null)
                    LogDebug(oLogger, "avgOfValues.Count" + avgOfValues.Count.ToString());
                DataRow oMetaData = reportMetaData.Rows[0];
                List<string> avgOfFields = GetAggregateFields(oMetaData, avgOfValues);
                if (avgOfFields != null)
                    LogDebug(oLogger, "avgOfFields.Count" + avgOfFields.Count.ToString());
                // no avg fields are specified
                if (avgOfFields.Count <= 0)
                    return string.Empty;
                string sComma = "";
                StringBuilder oSQL_Select_From;
                oSQL_Select_From = new StringBuilder();
                oSQL_Select_From.Append(" SELECT 'AVG' AS [   ], ");
                // SELECT
                foreach (KeyValuePair<int, string> kv in selectFields)
                {
                    if (oMetaData.IsNull(kv.Value) || oMetaData[kv.Value].ToString() == string.Empty)
                    {
                        continue;
                    }
                    // The AVERAGE match compares the untrimmed stored value, while the name
                    // written inside AVG([...]) is trimmed.
                    if (avgOfFields.Contains(oMetaData[kv.Value].ToString()))
                    {
                        oSQL_Select_From.Append(sComma).Append(" AVG([").Append(oMetaData[kv.Value].ToString().Trim()).Append("])");
                    }
                    else if (oMetaData[kv.Value].ToString().ToUpper() == sGroupByActualFieldName.ToUpper())
                    {
                        oSQL_Select_From.Append(sComma).Append("[").Append(oMetaData[kv.Value].ToString().Trim()).Append("]");
                    }
                    else
                    {
                        oSQL_Select_From.Append(sComma).Append(" NULL AS [").Append(oMetaData[kv.Value].ToString().Trim()).Append("]");
                    }
                    sComma = ",";
                }
                if (oSQL_Select_From != null)
                    LogDebug(oLogger, "SELECT SQL = " + oSQL_Select_From.ToString());
                // FROM
                oSQL_Select_From.Append(" FROM ").Append(oMetaData["ReportName"].ToString()).Append(" WITH(NOLOCK) ");
                if (oSQL_Select_From != null)
                    LogDebug(oLogger, "SELECT+FROM SQL = " + oSQL_Select_From.ToString());
                // WHERE
                oSQL_Select_From.Append(" WHERE 1 = 1 ");
                // Same slot rules as the detail query; the WHERE column value is bracketed as
                // stored, without trimming.
                int iMin = new int[] { whereFields.Count, operators.Count, whereFieldValues.Count, whereLogicalOperatorValues.Count }.Min();
                for (int i = 1; i <= iMin; i++)
                {
                    if (oMetaData.IsNull(whereFields[i]) || oMetaData[whereFields[i]].ToString() == string.Empty)
                    {
                        continue;
                    }
                    if (oMetaData.IsNull(whereLogicalOperatorValues[i]) == true || oMetaData[whereLogicalOperatorValues[i]].ToString() == string.Empty)
                    {
                        oSQL_Select_From.Append(" AND ");
                    }
                    else
                    {
                        oSQL_Select_From.Append(oMetaData[whereLogicalOperatorValues[i]]).Append(" ");
                    }
                    oSQL_Select_From.Append("[").Append(oMetaData[whereFields[i]]).Append("]").Append(" ");
                    oSQL_Select_From.Append(oMetaData[operators[i]]).Append(" ");
                    oSQL_Select_From.Append(Core_String.QuotedString(oMetaData[whereFieldValues[i]].ToString())).Append(" ");
                }
                if (oSQL_Select_From != null)
                    LogDebug(oLogger, "SELECT+FROM+WHERE SQL = " + oSQL_Select_From.ToString());
                oSQL_Select_From.Append(" GROUP BY ");
                oSQL_Select_From.Append("[").Append(sGroupByActualFieldName).Append("]");
                if (oSQL_Select_From != null)
                    LogDebug(oLogger, "SELECT+FROM+WHERE+GROUPBY SQL = " + oSQL_Select_From.ToString());
                return oSQL_Select_From.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// GetAggregateCOUNTUNIONSQL
        /// </summary>
        private string GetAggregateCOUNTUNIONSQL(SortedDictionary<int, string> selectFields, SortedDictionary<int, string> whereFields, SortedDictionary<int, string> operators, SortedDictionary<int, string> whereFieldValues, SortedDictionary<int, string> whereLogicalOperatorValues, ReportLogger oLogger)
        {
            // Works like the SUM builder but reads COUNTi slots and labels its rows 'COUNT'. It
            // returns string.Empty when there is no metadata, no group-by value, or no non-blank
            // COUNT slot.
            try
            {
                if (reportMetaData == null)
                {
                    return string.Empty;
                }
                string sGroupByActualFieldName = GetGroupByColumnName();
                if (sGroupByActualFieldName == string.Empty)
                {
                    return string.Empty;
                }
                List<string> CountOfFieldNames = GetFieldNamesStartsWith(reportMetaData.Columns, "COUNT");
                if (CountOfFieldNames != null)
                    LogDebug(oLogger, "CountOfFieldNames.Count" + CountOfFieldNames.Count.ToString());
                SortedDictionary<int, string> countOfValues = GetReportFieldsFor("COUNT", CountOfFieldNames);
                if (countOfValues != null)
                    LogDebug(oLogger, "CountOfValues.Count" + countOfValues.Count.ToString());
                DataRow oMetaData = reportMetaData.Rows[0];
                List<string> countOfFields = GetAggregateFields(oMetaData, countOfValues);
                if (countOfFields != null)
                    LogDebug(oLogger, "countOfFields.Count" + countOfFields.Count.ToString());
                // no count fields are specified
                if (countOfFields.Count <= 0)
                    return string.Empty;
                string sComma = "";
                StringBuilder oSQL_Select_From;
                oSQL_Select_From = new StringBuilder();
                oSQL_Select_From.Append(" SELECT 'COUNT' AS [   ], ");
                // SELECT
                foreach (KeyValuePair<int, string> kv in selectFields)
                {
                    if (oMetaData.IsNull(kv.Value) || oMetaData[kv.Value].ToString() == string.Empty)
                    {
                        continue;
                    }
                    if (countOfFields.Contains(oMetaData[kv.Value].ToString()))
                    {
                        // The count is converted to VARCHAR(25), so in the COUNT rows that column
                        // holds text rather than a number.
                        oSQL_Select_From.Append(sComma).Append(" CONVERT(VARCHAR(25), COUNT([").Append(oMetaData[kv.Value].ToString().Trim()).Append("]))");
                    }
                    else if (oMetaData[kv.Value].ToString().ToUpper() == sGroupByActualFieldName.ToUpper())
                    {
                        oSQL_Select_From.Append(sComma).Append("[").Append(oMetaData[kv.Value].ToString().Trim()).Append("]");
                    }
                    else
                    {
                        oSQL_Select_From.Append(sComma).Append(" NULL AS [").Append(oMetaData[kv.Value].ToString().Trim()).Append("]");
                    }
                    sComma = ",";
                }
                if (oSQL_Select_From != null)
                    LogDebug(oLogger, "SELECT SQL = " + oSQL_Select_From.ToString());
                // FROM
                oSQL_Select_From.Append(" FROM ").Append(oMetaData["ReportName"].ToString()).Append(" WITH(NOLOCK) ");
                if (oSQL_Select_From != null)
                    LogDebug(oLogger, "SELECT+FROM SQL = " + oSQL_Select_From.ToString());
                // WHERE
                oSQL_Select_From.Append(" WHERE 1 = 1 ");
                // Same slot rules as the detail query: keys 1 to n without gaps, a blank WHERE
                // skips the condition, and a blank connector means AND.
                int iMin = new int[] { whereFields.Count, operators.Count, whereFieldValues.Count, whereLogicalOperatorValues.Count }.Min();
                for (int i = 1; i <= iMin; i++)
                {
                    if (oMetaData.IsNull(whereFields[i]) || oMetaData[whereFields[i]].ToString() == string.Empty)
                    {
                        continue;
                    }
                    if (oMetaData.IsNull(whereLogicalOperatorValues[i]) == true || oMetaData[whereLogicalOperatorValues[i]].ToString() == string.Empty)
                    {
                        oSQL_Select_From.Append(" AND ");
                    }
                    else
                    {
                        oSQL_Select_From.Append(oMetaData[whereLogicalOperatorValues[i]]).Append(" ");
                    }
                    oSQL_Select_From.Append("[").Append(oMetaData[whereFields[i]]).Append("]").Append(" ");
                    oSQL_Select_From.Append(oMetaData[operators[i]]).Append(" ");
                    oSQL_Select_From.Append(Core_String.QuotedString(oMetaData[whereFieldValues[i]].ToString())).Append(" ");
                }
                if (oSQL_Select_From != null)
                    LogDebug(oLogger, "SELECT+FROM+WHERE SQL = " + oSQL_Select_From.ToString());
                oSQL_Select_From.Append(" GROUP BY ");
                oSQL_Select_From.Append("[").Append(sGroupByActualFieldName).Append("]");
                if (oSQL_Select_From != null)
                    LogDebug(oLogger, "SELECT+FROM+WHERE+GROUPBY SQL = " + oSQL_Select_From.ToString());
                return oSQL_Select_From.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// GetReportMetaData
        /// </summary>
        private DataTable GetReportMetaData(string SerialNo, ref string ErrorMessage)
        {
            // Validate Input Parameters
            if (SerialNo == string.Empty)
            {
                // Only the empty string stops here; a null SerialNo passes this test and goes on
                // as the query parameter.
                ErrorMessage = "Report name is empty!";
                return null;
            }
            // Reads every column of the Reports rows whose Sr_No equals the serial number, bound
            // as a parameter, from the common database under the factory's user schema. If several
            // rows match, all are kept, but the rest of the class reads only the first.
            StringBuilder sbSQL;
            IFinIQDBFactory FACTORY = PELRORIO_DB_FACTORY.CreateFactory();
            IFINIQDBAccess oDB;
            oDB = FACTORY.GetAccessor(DBN.CommonDBName);
            sbSQL = new StringBuilder();
            sbSQL.Append(" SELECT * FROM ");
            sbSQL.Append(PELRORIO_DBN.Instance().CommonDBName).Append(".").Append(FACTORY.FinIQDBUser).Append(".Reports WITH(NOLOCK)");
            sbSQL.Append(" WHERE Sr_No = @Sr_No");
            List<IDbDataParameter> params4DB = new List<IDbDataParameter>();
            params4DB.Add(oDB.GetINParameter("@Sr_No", SerialNo, DbType.String));
            DataTable dtSerialNoConfigurations = oDB.GetDataTable(sbSQL.ToString(), params4DB.ToArray());
            sbSQL = null;
            params4DB = null;
            // A null table or one with no rows sets a "not configured" message and returns null,
            // leaving the provider without metadata.
            if (dtSerialNoConfigurations == null || dtSerialNoConfigurations.Rows.Count <= 0)
            {
                ErrorMessage = "Report [" + SerialNo + "] is not configured!!!. Report generation failed.";
                return null;
            }
            return dtSerialNoConfigurations;
        }
        /// <summary>
        /// GetReportData
        /// </summary>
        internal DataTable GetReportData(ReportLogger oLogger)
        {
            // Builds the statement from the stored metadata and runs it on the common database. It
            // returns null when no metadata was loaded or PrepareSQL returned null.
            StringBuilder SQL;
            try
            {
                if (reportMetaData == null)
                {
                    return null;
                }
                SQL = PrepareSQL(reportMetaData, oLogger);
                if (SQL == null)
                {
                    return null;
                }
                // The query runs with no parameters, because every value has already been written
                // into the SQL text.
                return PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                SQL = null;
            }
        }
        /// <summary>
        /// GetReportName
        /// </summary>
        internal string GetReportName()
        {
            // Returns a readable placeholder rather than null or empty text when metadata or
            // ReportName is missing, so a null check alone cannot tell these cases from a real
            // name.
            if (reportMetaData == null || reportMetaData.Rows.Count <= 0)
            {
                return "No report meta data defined";
            }
            if (reportMetaData.Rows[0].IsNull("ReportName") || reportMetaData.Rows[0]["ReportName"].ToString() == string.Empty)
            {
                return "Report name is blank";
            }
            return reportMetaData.Rows[0]["ReportName"].ToString();
        }
        /// <summary>
        /// GetReportFieldName
        /// </summary>
        internal string GetReportFieldName(string MetaDataFieldName)
        {
            // Reads one configured value by column-name prefix, and the prefix must match exactly
            // one column. For example, "DATEFILTERKEY" gives string.Empty when both DATEFILTERKEY
            // and DATEFILTERKEY2 exist. A blank or null value and missing metadata also give
            // string.Empty.
            if (reportMetaData == null)
            {
                return string.Empty;
            }
            List<string> oAlldataTables = GetFieldNamesStartsWith(reportMetaData.Columns, MetaDataFieldName);
            if (oAlldataTables.Count != 1)
            {
                return string.Empty;
            }
            DataRow datarow = reportMetaData.Rows[0];
            if (datarow.IsNull(oAlldataTables[0]) || datarow[oAlldataTables[0]].ToString() == string.Empty)
            {
                return string.Empty;
            }
            return datarow[oAlldataTables[0]].ToString();
        }
        /// <summary>
        /// GetFilterFieldNames
        /// </summary>
        private string[] GetFilterFieldNames(string MetaDataFieldName)
        {
            // The match is by suffix, so GetFilterKeys("FILTERKEY") also returns the values of
            // DATEFILTERKEY, SCHEMEFILTERKEY and TEMPLATEFILTERKEY columns if they exist. Blank
            // values are left out, so the array may be empty. It is null when no column name
            // matches or no report is configured.
            if (reportMetaData == null)
            {
                return null;
            }
            // Unlike GetReportFieldName, any number of matching columns is allowed, and each
            // non-blank value is kept in column order.
            List<string> FilterFieldNamesList = GetFieldNamesEndsWith(reportMetaData.Columns, MetaDataFieldName);
            if (FilterFieldNamesList.Count <= 0)
            {
                return null;
            }
            List<string> filterData = new List<string>();
            DataRow drActualFilterFieldNames = reportMetaData.Rows[0];
            for (int i = 0; i < FilterFieldNamesList.Count; i++)
            {
                if (drActualFilterFieldNames.IsNull(FilterFieldNamesList[i]) || drActualFilterFieldNames[FilterFieldNamesList[i]].ToString() == string.Empty)
                {
                    continue;
                }
                filterData.Add(drActualFilterFieldNames[FilterFieldNamesList[i]].ToString());
            }
            return filterData.ToArray();
        }
        /// <summary>
        /// GetProductLaunchKey
        /// </summary>
        internal string GetProductLaunchKey()
        {
            // Reads a single value under the unique-prefix rule of GetReportFieldName and returns
            // string.Empty when it is missing, ambiguous or blank.
            return GetReportFieldName("PRODUCTLAUNCHKEY");
        }
        /// <summary>
        /// GetDateFilterKey
        /// </summary>
        internal string GetDateFilterKey()
        {
            return GetReportFieldName("DATEFILTERKEY");
        }
        /// <summary>
        /// GetSchemeFilterKey
        /// </summary>
        internal string GetSchemeFilterKey()
        {
            return GetReportFieldName("SCHEMEFILTERKEY");
        }
        /// <summary>
        /// GetTemplateFilterKey
        /// </summary>
        internal string GetTemplateFilterKey()
        {
            return GetReportFieldName("TEMPLATEFILTERKEY");
        }
        /// <summary>
        /// GetFilterKeys
        /// </summary>
        internal string[] GetFilterKeys()
        {
            return GetFilterFieldNames("FILTERKEY");
        }
        /// <summary>
        /// UpdateToken
        /// </summary>
        internal bool UpdateToken(string TokenId, string SessionUserID, DateTime BizDateTime)
        {
            StringBuilder sbSQL;
            try
            {
                // Stamps the TokenInstance row whose TI_ID equals TokenId with the business time
                // and user of the latest report generation. All three values are bound as
                // parameters, and the method returns whatever ExecuteSQL reports. The table is
                // named as database..TokenInstance, which SQL Server resolves in the default
                // schema.
                sbSQL = new StringBuilder();
                sbSQL.Append(" UPDATE TI WITH (ROWLOCK)");
                sbSQL.Append(" SET TI_Last_Report_Gen_At = @ModifiedAt ");
                sbSQL.Append("       ,TI_Last_Report_Gen_By = @SessionUserID ");
                sbSQL.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..TokenInstance TI");
                sbSQL.Append(" WHERE TI_ID = @TokenID ");
                List<IDbDataParameter> oParams = new List<IDbDataParameter>();
                IFINIQDBAccess oDB;
                oDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oParams.Add(oDB.GetDateParameter("@ModifiedAt", BizDateTime));
                oParams.Add(oDB.GetINParameter("@SessionUserID", SessionUserID, DbType.String));
                oParams.Add(oDB.GetINParameter("@TokenID", TokenId, DbType.String));

                return oDB.ExecuteSQL(sbSQL.ToString(), oParams.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                sbSQL = null;
            }
        }
        /// <summary>
        /// SetProductLaunchKeyParams
        /// </summary>
        internal void SetProductLaunchKeyParams(string NoteMasterID, out string Param11, out string Param12, out string Param13)
        {
            // Finds the token linked to the given trade id with workflow type TRADE and deal type
            // PRODUCT. It returns TI_ID, QI_ID_Current and TI_Linked_Trade_ID as text prefixed
            // "T:", "Q:" and "N:", so ids 42, 7 and 1001 give "T:42", "Q:7" and "N:1001". No match
            // sets all three outputs to string.Empty. With several matches only the first returned
            // row is used, and no ORDER BY decides which row that is.
            StringBuilder sbSQL = new StringBuilder();
            sbSQL.Append(" SELECT 'T:' + CONVERT(NVARCHAR, TI_ID)");
            sbSQL.Append(" ,'Q:' + CONVERT(NVARCHAR, QI_ID_Current)");
            sbSQL.Append(" ,'N:' + CONVERT(NVARCHAR, TI_Linked_Trade_ID)");
            sbSQL.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..TokenInstance WITH(NOLOCK)");
            sbSQL.Append(" WHERE TI_Linked_Trade_ID = @NoteMasterID");
            sbSQL.Append(" AND TI_SuperWorkflowType = 'TRADE'");
            sbSQL.Append(" AND TI_Deal_Type = 'PRODUCT'");
            List<IDbDataParameter> oParams = new List<IDbDataParameter>();
            IFINIQDBAccess oDB;
            oDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            oParams.Add(oDB.GetINParameter("@NoteMasterID", NoteMasterID, DbType.String));

            DataTable dtKey = oDB.GetDataTable(sbSQL.ToString(), oParams.ToArray());
            if (dtKey == null || dtKey.Rows.Count <= 0)
            {
                Param11 = string.Empty;
                Param12 = string.Empty;
                Param13 = string.Empty;
            }
            else
            {
                DataRow drKey = dtKey.Rows[0];
                // Values are read by position, so the output order follows the order of the SELECT
                // list above.
                Param11 = DB_Com_Methods.Get_Record_Value(drKey, 0);
                Param12 = DB_Com_Methods.Get_Record_Value(drKey, 1);
                Param13 = DB_Com_Methods.Get_Record_Value(drKey, 2);
            }
        }

        #region ReportOnLogger

        /// <summary>
        /// Writes a debug entry only when a logger is given. Any exception from WriteLog is
        /// swallowed, so a logging failure does not interrupt SQL building.
        /// </summary>
        private void LogDebug(ReportLogger Logger, string Message)
        {
            try
            {
                if (Logger != null)
                    Logger.WriteLog(Core_Log.LogType.Debug_Log, Message);
            }
            catch { }
        }

        /// <summary>
        /// Follows the LogDebug pattern at info level: nothing happens for a null logger, and
        /// logging exceptions are swallowed.
        /// </summary>
        private void LogInfo(ReportLogger Logger, string Message)
        {
            try
            {
                if (Logger != null)
                    Logger.WriteLog(Core_Log.LogType.Info_Log, Message);
            }
            catch { }
        }

        /// <summary>
        /// Follows the same pattern at error level, with the same null and exception handling.
        /// </summary>
        private void LogError(ReportLogger Logger, string Message)
        {
            try
            {
                if (Logger != null)
                    Logger.WriteLog(Core_Log.LogType.Error_log, Message);
            }
            catch { }
        }

        #endregion

        /// <summary>
        /// GetXAxisFieldName
        /// </summary>
        internal string GetXAxisFieldName()
        {
            // Returns the X_VALUES value under the unique-prefix rule, or string.Empty when it is
            // missing, ambiguous or blank.
            try
            {
                return GetReportFieldName("X_VALUES");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// GetYAxisFieldName
        /// </summary>
        internal string GetYAxisFieldName()
        {
            // Returns the Y_VALUES value under the unique-prefix rule, or string.Empty when it is
            // missing, ambiguous or blank.
            try
            {
                return GetReportFieldName("Y_VALUES");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
