/*
 * Reads and writes the FX customer book-deal setup table and reads the FX customer type list,
 * building each SQL statement as text and running it through an accessor from PELRORIO_DB_FACTORY.
 * The SQL and oConn fields are shared by the methods of one instance: each method creates the
 * accessor only when oConn is null, and the two read methods and DB_Delete_Details clear both
 * fields in finally. Saving relies on DB_ChkduplicateRecords reusing the accessor the save already
 * opened, and on GetDBString to turn each cell into statement text. Errors from the reads, the
 * check and the delete reach callers as FaultException carrying the innermost exception's message.
 */
using System;
using System.Data;
using System.Text;
using System.ServiceModel;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.Services.FX_CustomerBookDeal
{
    internal class DB_FX_CustomerBookDeal
    {
        /// <summary>
        /// DB_ChkduplicateRecords builds its query in a local builder instead of this field, so
        /// calling it from the save loop leaves the batch being built here intact.
        /// </summary>
        private StringBuilder SQL;
        private IFINIQDBAccess oConn = null;

        /// <summary>
        /// Turns a comma-separated list into quoted literals for an IN clause: each item is trimmed
        /// of spaces and of surrounding single quotes, inner quotes are doubled, and the item is
        /// wrapped in quotes. For example "12, '7'" splits into "12" and " '7'", which become '12'
        /// and '7', joined as '12','7'. Null, empty or whitespace-only input is returned unchanged.
        /// </summary>
        private static string ToSqlInList(string values)
        {
            if (string.IsNullOrWhiteSpace(values)) { return values; }
            string[] parts = values.Split(',');
            for (int i = 0; i < parts.Length; i++)
            {
                parts[i] = "'" + parts[i].Trim().Trim('\'').Replace("'", "''") + "'";
            }
            return string.Join(",", parts);
        }

        /// <summary>
        /// Returns the Data_Value rows of Common_Data whose Data_Type is FX_Customer_Type, read
        /// through an accessor on the common database.
        /// </summary>
        internal DataTable DB_Get_FX_CustomerType()
        {
            SQL = new StringBuilder();
            try
            {
                if (oConn == null) { oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName); }

                SQL.AppendLine(" SELECT Data_Value ");
                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Common_Data").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" Where Data_Type = 'FX_Customer_Type' ");
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception Rootex)
            {
                throw new FaultException(Rootex.GetBaseException().Message);
            }
            finally
            {
                // With the accessor cleared, the null check at the start of the next call fetches
                // a new one instead of reusing this one.
                oConn = null;
                SQL = null;
            }
        }

        internal DataTable DB_Get_FX_CustomerBookDeal_Details()
        {
            SQL = new StringBuilder();
            try
            {
                if (oConn == null) { oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName); }

                SQL.AppendLine(" SELECT * ");
                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..FX_CustomerBookDeal_Setup").Append(DB_Com_Methods.WNLC());
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception Rootex)
            {
                throw new FaultException(Rootex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Reports whether a setup row has CBD_ID equal to ID. The literal text NULL, which
        /// GetDBString yields for an empty value, returns false before any query runs. No finally
        /// clears oConn here, so when called from the save it keeps using the save's accessor.
        /// </summary>
        internal bool DB_ChkduplicateRecords(string ID)
        {
            StringBuilder SQL = new StringBuilder();
            try
            {
                if (oConn == null) { oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName); }

                SQL.AppendLine(" SELECT * ");
                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..FX_CustomerBookDeal_Setup").Append(DB_Com_Methods.WNLC());
                if (ID.ToString() == "NULL")
                {
                    return false;
                }
                SQL.AppendLine(" Where CBD_ID = '" + ID.Replace("'", "''") + "'");

                DataTable dtRchkdup;
                dtRchkdup = oConn.GetDataTable(SQL.ToString());
                if (dtRchkdup.Rows.Count > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception Rootex)
            {
                throw new FaultException(Rootex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Maps null or empty input to the text NULL and anything else to the result of
        /// Core_String.gFixSQLString, or an empty string if that result is null. The save passes
        /// each cell through ToString first, so an empty cell arrives here as an empty string and
        /// yields NULL.
        /// </summary>
        internal String GetDBString(object Value)
        {
            try
            {

                if (Value == null || Value.ToString() == string.Empty) { return "NULL"; } else { return Core_String.gFixSQLString(Value.ToString()) ?? ""; }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds one batch holding an UPDATE or an INSERT for each row of dtSavedetails and runs
        /// it with a single ExecuteSQL call, returning that call's result. A row is updated when
        /// its PairID already exists as a CBD_ID and inserted otherwise; the INSERT lists no CBD_ID
        /// column. Cells are read by column names such as FX Type and Allowed Y/N, so a table
        /// lacking one of those names throws when the row is read.
        /// </summary>
        internal bool DB_Save_CustomerBookDealDetails(DataTable dtSavedetails)
        {
            try
            {
                SQL = new StringBuilder();
                if (oConn == null) { oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName); }

                foreach (DataRow dr in dtSavedetails.Rows)
                {
                    // An empty PairID becomes NULL through GetDBString, so the check returns false
                    // and the row takes the INSERT branch.
                    if (DB_ChkduplicateRecords(GetDBString((dr["PairID"].ToString()))))
                    {
                        SQL.AppendLine(" UPDATE ");
                        // As in the INSERT below, the table name carries the definition database
                        // prefix.
                        SQL.AppendLine(" " + PELRORIO_DBN.Instance().DefinitionDBName + "..FX_CustomerBookDeal_Setup WITH(ROWLOCK)");
                        SQL.AppendLine(" SET");
                        SQL.AppendLine("  CBD_FX_Type = '" + GetDBString(dr["FX Type"].ToString()) + "'");
                        SQL.AppendLine(" ,CBD_Resident_YN = '" + GetDBString(dr["Resident Y/N"].ToString()) + "'");
                        SQL.AppendLine(" ,CBD_Type ='" + GetDBString(dr["Type"].ToString()) + "'");
                        SQL.AppendLine(" ,CBD_Pair ='" + GetDBString(dr["Pair"].ToString()) + "'");
                        SQL.AppendLine(" ,CBD_Applicable_YN ='" + GetDBString(dr["Allowed Y/N"].ToString()) + "'");
                        SQL.AppendLine(" ,CBD_Active_YN ='" + GetDBString(dr["Active Y/N"].ToString()) + "'");
                        SQL.AppendLine("  WHERE CBD_ID = '" + GetDBString(dr["PairID"].ToString()) + "'");
                    }
                    else
                    {
                        SQL.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().DefinitionDBName + "..FX_CustomerBookDeal_Setup ");
                        SQL.AppendLine(" ( CBD_FX_Type ");
                        SQL.AppendLine(" ,CBD_Resident_YN ");
                        SQL.AppendLine(" ,CBD_Type");
                        SQL.AppendLine(" ,CBD_Pair ");
                        SQL.AppendLine(" ,CBD_Applicable_YN");
                        SQL.AppendLine(" ,CBD_Active_YN )");
                        SQL.AppendLine("  VALUES (  ");
                        SQL.AppendLine(" '" + GetDBString(dr["FX Type"].ToString()) + "'");
                        SQL.AppendLine(" ,'" + GetDBString(dr["Resident Y/N"].ToString()) + "'");
                        SQL.AppendLine(" ,'" + GetDBString(dr["Type"].ToString()) + "'");
                        SQL.AppendLine(" ,'" + GetDBString(dr["Pair"].ToString()) + "'");
                        SQL.AppendLine(" ,'" + GetDBString(dr["Allowed Y/N"].ToString()) + "'");
                        SQL.AppendLine(" ,'" + GetDBString(dr["Active Y/N"].ToString()) + "')");

                    }

                }
                if (oConn.ExecuteSQL(SQL.ToString()))
                {
                    return true;
                }
                return false;
            }
            catch (Exception Rootex)
            {
                throw Rootex;
            }
        }

        /// <summary>
        /// Deletes the setup rows whose CBD_ID appears in the comma-separated olist, which
        /// ToSqlInList turns into quoted literals; for example "4,9" gives IN ('4','9'). Returns
        /// the result of ExecuteSQL.
        /// </summary>
        internal bool DB_Delete_Details(string olist)
        {
            SQL = new StringBuilder();
            try
            {
                if (oConn == null) { oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName); }

                SQL.AppendLine(" Delete ");
                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..FX_CustomerBookDeal_Setup");
                SQL.AppendLine(" Where CBD_ID in (" + ToSqlInList(olist) + ") ");
                if (oConn.ExecuteSQL(SQL.ToString()))
                {
                    return true;
                }
                return false;
            }
            catch (Exception Rootex)
            {
                throw new FaultException(Rootex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
    }
}
