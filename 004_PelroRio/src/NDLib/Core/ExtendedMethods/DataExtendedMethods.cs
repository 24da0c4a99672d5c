using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;

namespace PelroRio.NDLib.Core.ExtendedMethods
{
    /// <summary>
    /// Extension methods on ADO.NET rows, tables and data sets.
    /// </summary>
    public static class DataExtendedMethods
    {
        /// <summary>
        /// The value of the named column of the row; an empty string when the row has no such column
        /// (callers read optional columns through Conversions.ToString).
        /// </summary>
        public static object GetRecordValue(this DataRow Row, string ColumnName)
        {
            return Row.Table.Columns.Contains(ColumnName) ? Row[ColumnName] : string.Empty;
        }

        /// <summary>
        /// The value of the column at the index; DBNull when the row has no such column.
        /// </summary>
        public static object GetRecordValue(this DataRow Row, int ColumnIndex)
        {
            return ColumnIndex >= 0 && ColumnIndex < Row.Table.Columns.Count ? Row[ColumnIndex] : DBNull.Value;
        }

        /// <summary>
        /// The table as XML; an empty string when it can't be written.
        /// </summary>
        public static string TryGetXML(this DataTable Table)
        {
            try
            {
                using (StringWriter writer = new StringWriter())
                {
                    Table.WriteXml(writer);
                    return writer.ToString();
                }
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// The data set as XML; an empty string when it can't be written.
        /// </summary>
        public static string TryGetXML(this DataSet Data)
        {
            try
            {
                return Data.GetXml();
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// True for a null or empty string.
        /// </summary>
        public static bool IsNullOrEmpty(this string Value)
        {
            return string.IsNullOrEmpty(Value);
        }

        /// <summary>
        /// One object a row: each writable property takes the value of the column of its name,
        /// converted to the property's type; DBNull and absent columns leave the property as it is.
        /// </summary>
        public static List<T> ToList<T>(this DataTable Table) where T : new()
        {
            List<T> list = new List<T>();
            PropertyInfo[] properties = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance);
            foreach (DataRow row in Table.Rows)
            {
                T item = new T();
                foreach (PropertyInfo property in properties)
                {
                    if (!property.CanWrite || !Table.Columns.Contains(property.Name) || row.IsNull(property.Name))
                    {
                        continue;
                    }
                    Type target = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                    object value = row[property.Name];
                    property.SetValue(item, target.IsInstanceOfType(value) ? value : Convert.ChangeType(value, target), null);
                }
                list.Add(item);
            }
            return list;
        }

        /// <summary>
        /// A table with a column for each public property of T and a row for each item (a null slot of
        /// an array is no item: 082's reconciliations hand over arrays with unfilled slots);
        /// the rows are Unchanged (AcceptChanges), so a caller can mark them as it needs.
        /// </summary>
        public static DataTable ToDataTable<T>(this IEnumerable<T> Items)
        {
            DataTable table = new DataTable(typeof(T).Name);
            PropertyInfo[] properties = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance);
            foreach (PropertyInfo property in properties)
            {
                table.Columns.Add(property.Name, Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType);
            }
            foreach (T item in Items)
            {
                if (item == null) continue;
                DataRow row = table.NewRow();
                foreach (PropertyInfo property in properties)
                {
                    row[property.Name] = property.GetValue(item, null) ?? DBNull.Value;
                }
                table.Rows.Add(row);
            }
            table.AcceptChanges();
            return table;
        }

        /// <summary>
        /// The date in the PelroRio date format (Core_Date.PelroRioDate).
        /// </summary>
        public static string PelroRioDate(this DateTime Value)
        {
            return PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(Value);
        }

        /// <summary>
        /// A date given as text in the PelroRio date format (Core_Date.PelroRioDate: "" when it is no date).
        /// </summary>
        public static string PelroRioDate(this string Value)
        {
            return PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(Value);
        }
    }
}
