/*
 * Matches incoming client records to existing note masters. A JSON array is turned into a
 * DataTable with Newtonsoft, and a Note_Master_Id column is added. For each row that column is
 * filled by looking up the row's Alias in ClientSetup joined to Note_Master, with "-1" marking
 * rows that have no match. One query runs per row over a single accessor.
 */
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;
using System;
using System.Data;
using System.Text;
using Newtonsoft.Json;


namespace PelroRio.Service.QuotepadAPIWrapper
{
    class DB_QtpdCptySaving
    {
        IFINIQDBAccess oConn;
        StringBuilder SQLData;
        Logger oLogger;
        public DB_QtpdCptySaving(Logger oLogger1)
        {
            oLogger = oLogger1;
        }

        /// <summary>
        /// json1 must deserialize to a table with an Alias column; without it, reading
        /// Rows[i]["Alias"] throws ArgumentException.
        /// </summary>
        internal DataTable DB_CheckCptyData(string json1) 
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                DataTable dt1 = (DataTable)JsonConvert.DeserializeObject(json1, (typeof(DataTable)));
                DataTable dt2 = new DataTable();
                // Columns.Add with only a name creates a string column, so ids are stored as text.
                dt1.Columns.Add("Note_Master_Id");
                for (int i = 0; i < dt1.Rows.Count; i++)
                {
                    SQLData = new StringBuilder();
                    dt2.Rows.Clear();
                    SQLData.AppendLine("select NM.Note_Master_Id ");
                    SQLData.AppendLine("from ");
                    SQLData.Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Note_Master NM WITH (NOLOCK), finiqapp.ClientSetup AppT WITH (NOLOCK)");
                    SQLData.Append(" where NM.Template_Sr_No = AppT.Sr_No and NM.Template_ID = AppT.Template_ID and AppT.ALIAS = @alias");
                    dt2 = oConn.GetDataTable(SQLData.ToString(), new IDbDataParameter[] { oConn.GetINParameter("@alias", dt1.Rows[i]["Alias"]?.ToString(), DbType.String) });
                    if (dt2 != null)
                    {
                        if (dt2.Rows.Count > 0)
                        {
                            // When several rows match, only the first one's id is used.
                            dt1.Rows[i]["Note_Master_Id"] = dt2.Rows[0]["Note_Master_Id"];
                        }
                        else
                        {
                            // "-1" is the marker SaveUCPForCpty reads to choose insert over
                            // update.
                            dt1.Rows[i]["Note_Master_Id"] = "-1";
                        }
                    }
                    else
                    {
                        dt1.Rows[i]["Note_Master_Id"] = "-1";
                    }
                }
                return dt1;

            } catch (Exception ex)
            {
                // Rethrows the original exception unchanged.
                throw;
            } finally {
                SQLData = null;
                oConn = null;
            }
        }
    }
}
