/*
 * Reads what-if data for a note master ID. DB_Get_What_If_Prefix returns the template's
 * WHAT_IF_PREFIX. DB_Get_What_If_Scripts selects caller-chosen columns from the table named by the
 * template's TEMPLATE_CODE, limited to the note's TEMPLATE_SR_NO row, once IsColumnList has
 * accepted the column list. All of these methods share the SQLData and oConn fields.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Text;
using System.Text.RegularExpressions;

using PelroRio.SVCLib.Core.DB;


using PelroRio.Services.UCP;

namespace PelroRio.Services.UCP.WhatIfScript
{
    public class DB_UCP_WhatIf_Script
    {
        StringBuilder SQLData;
        IFINIQDBAccess oConn;

        /// <summary>
        /// Returns the first column of the first row; when no note or active template matches, the
        /// table is empty and Rows[0] throws, which is rethrown.
        /// </summary>
        public string DB_Get_What_If_Prefix(int NoteMasterID)
        {
            string val = "";

            try
            {
                SQLData = new StringBuilder();
                DataTable dt = new DataTable();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQLData.Append("SELECT WHAT_IF_PREFIX FROM " + PELRORIO_DBN.Instance().CommonDBName + "..TEMPLATE_MASTER WITH(NOLOCK) ");
                SQLData.Append("WHERE TEMPLATE_ID = ");
                SQLData.Append("(SELECT DISTINCT(TEMPLATE_ID) FROM " + PELRORIO_DBN.Instance().CommonDBName + "..NOTE_MASTER WITH(NOLOCK) ");
                SQLData.Append("WHERE NOTE_MASTER_ID = " + NoteMasterID.ToString());
                SQLData.Append(")");
                //Check the template mst
                SQLData.Append(" AND ISNULL(ActiveYN_Flag, 'Y')='Y' ");

                val = oConn.GetDataTable(SQLData.ToString()).Rows[0].ItemArray[0].ToString(); ;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return val;
        }

        public DataTable DB_Get_What_If_Scripts(string ColumnNames, int NoteMasterID)
        {
            DataTable dt = new DataTable();

            try
            {
                // A null list skips validation, while a rejected list throws ArgumentException
                // before any database work.
                if (ColumnNames != null && !IsColumnList(ColumnNames))
                {
                    throw new ArgumentException("Invalid column names.", "ColumnNames");
                }

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // This call replaces oConn and SQLData, so the main query's builder is created
                // only after it returns.
                string TemplCode = DB_Get_Template_Code(NoteMasterID);

                SQLData = new StringBuilder();
                // The table is addressed by a three-part name in the FinIQAPP schema, with the
                // template code as the table name.
                SQLData.Append("SELECT " + ColumnNames + " FROM " + PELRORIO_DBN.Instance().CommonDBName + ".FinIQAPP." + TemplCode + " WITH(NOLOCK) ");
                SQLData.Append("WHERE SR_NO = ");
                SQLData.Append("(SELECT TEMPLATE_SR_NO FROM " + PELRORIO_DBN.Instance().CommonDBName + "..NOTE_MASTER WITH(NOLOCK) ");
                SQLData.Append("WHERE NOTE_MASTER_ID = " + NoteMasterID.ToString());
                SQLData.Append(")");

                dt = oConn.GetDataTable(SQLData.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dt;
        }

        private static bool IsColumnList(string ColumnNames)
        {
            if (ColumnNames.Trim().Length == 0)
            {
                return true;
            }

            const string Ident = @"(\[[A-Za-z0-9_ ]+\]|[A-Za-z0-9_]+)";
            // Each item must be '*' alone, or dotted identifiers with an optional trailing '.*'
            // and an optional alias, with or without AS. For example, 't.[Net Rate] AS r' and
            // 'a.*' pass, while an empty item or one holding a quote fails.
            string item = @"^(\*|" + Ident + @"(\." + Ident + @")*(\.\*)?(\s+(AS\s+)?" + Ident + @")?)$";

            // Splitting on every comma means 'A,' is rejected for its empty second item, and a
            // bracketed name that holds a comma cannot pass.
            foreach (string column in ColumnNames.Split(','))
            {
                if (!Regex.IsMatch(column.Trim(), item, RegexOptions.IgnoreCase))
                {
                    return false;
                }
            }
            return true;
        }

        private string DB_Get_Template_Code(int NoteMasterID)
        {
            string val = "";

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData = new StringBuilder();
                SQLData.Append("SELECT TEMPLATE_CODE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..TEMPLATE_MASTER WITH(NOLOCK) ");
                SQLData.Append("WHERE TEMPLATE_ID = ");
                SQLData.Append("(SELECT TEMPLATE_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..NOTE_MASTER WITH(NOLOCK) ");
                SQLData.Append("WHERE NOTE_MASTER_ID = " + NoteMasterID.ToString());
                SQLData.Append(")");
                SQLData.Append(" AND ISNULL(ActiveYN_Flag, 'Y')='Y' ");

                val = oConn.ExecuteScalar(SQLData.ToString(), "").ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return val;
        }
    }
}
