/*
 * Builds T-SQL text for the export. One part is a re-runnable Intersection Field Master script,
 * assembled in C# from rows that DB_GetIntersectionData returns. The rest are thin wrappers that
 * fetch transaction table names or call stored procedures returning index, table, stored procedure
 * and user-defined type scripts from the common database. The script builder uses the class
 * members strSQL and oConn, which other methods also touch, so it resets both before use. Every
 * method here logs its failure through logobj and rethrows it.
 */
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.DB;
using PelroRio.Services.UCPExport.Common;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Text;

namespace PelroRio.DataClass.UCPExport
{
    partial class DB_UCPExport
    {
        #region " MakerChecker "
        /// <summary>
        /// Each field becomes an IF NOT EXISTS ... INSERT / ELSE UPDATE block keyed on
        /// UCIF_Field_Name, so running the script again updates fields that are already present
        /// instead of inserting them twice.
        /// </summary>
        public string DB_IntersectionFieldMaster()
        {
            try
            {
                DataTable dt = new DataTable();
                double lid = 0;
                DataTable dsINTERSECTIONFIELDMASTER = DB_GetIntersectionData();
                // oConn is a class member, not a local; it has to be set here because both the
                // identity check and GetNextValue below read through it.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                StringBuilder finalScript = new StringBuilder();
                strSQL.AppendLine("");
                strSQL.AppendLine("");
                // The timestamp uses a 12-hour clock with an AM/PM marker.
                strSQL.AppendLine("/****** Intersection Field Master Script Date: " + System.DateTime.Now.ToString("yyyy-MMM-dd hh:mm:ss tt") + " ******/");

                // With no rows the loop adds nothing, and the result holds only the header lines.
                // Otherwise the blocks follow the DataTable's row order.
                foreach (DataRow dr in dsINTERSECTIONFIELDMASTER.Rows)
                {
                    foreach (DataColumn col in dsINTERSECTIONFIELDMASTER.Columns)
                    {
                        // Doubles single quotes in every writable string column so the values can
                        // sit inside the quoted literals built below; for example it's becomes
                        // it''s. DBNull and non-string values give null from the as cast and are
                        // left alone, and read-only columns are skipped because assigning to them
                        // would throw. The change is made in the DataTable itself.
                        string value = dr[col] as string;
                        if (value != null && !col.ReadOnly)
                            dr[col] = value.Replace("'", "''");
                    }
                    strSQL.AppendLine("");
                    strSQL.AppendLine("");
                    // The line break falls between FROM and the database name, which SQL treats as
                    // plain whitespace.
                    strSQL.AppendLine("IF not EXISTS (SELECT * FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_Intersection_Field_Master where UCIF_Field_Name='" + dr["UCIF_Field_Name"].ToString() + "')");
                    strSQL.AppendLine("");
                    strSQL.AppendLine("BEGIN");                  
                    strSQL.Append("Insert into ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..UCP_Intersection_Field_Master (");
                    // The same identity check is repeated before the values below. Both checks
                    // must agree, or the column list and the value list stop lining up. When
                    // UCIF_Id is not an identity column, the script supplies ids itself: if
                    // GetNextValue returns 50, three rows get 50, 51 and 52. An lid of 0 counts as
                    // not yet read.
                    if (oConn.IsIdentitySet("UCP_Intersection_Field_Master", "UCIF_Id") == false)
                    {
                        // Read once, for the first row; each later row takes the next id.
                        lid = lid == 0 ? DB_Com_Methods.GetNextValue(oConn, "UCP_Intersection_Field_Master", "UCIF_Id") : lid + 1;
                        strSQL.AppendLine("UCIF_Id, ");                       
                    }
                    strSQL.AppendLine("UCIF_Field_Name");
                    strSQL.AppendLine(", UCIF_Display_Name");                    
                    strSQL.AppendLine(", UCIF_Active_YN");
                    strSQL.AppendLine(", UCIF_Misc1");
                    strSQL.AppendLine(", UCIF_Misc2");
                    strSQL.AppendLine(", UCIF_Misc3");
                    strSQL.AppendLine(", UCIF_Misc4");
                    strSQL.AppendLine(", UCIF_Misc5");
                    strSQL.AppendLine(", UCIF_Docgen_YN");
                    strSQL.AppendLine(", UCIF_Docgen_Deal_Event");
                    strSQL.AppendLine(", UCIF_Docgen_Product_Event, UCIF_Docgen_Event, UCIF_Docgen_Level");
                    strSQL.AppendLine(")");
                    // Every value, the id included, is written as a quoted string literal, and SQL
                    // Server converts it to the column type.
                    strSQL.AppendLine("SELECT");
                    if (oConn.IsIdentitySet("UCP_Intersection_Field_Master", "UCIF_Id") == false)
                    {
                        strSQL.Append("'").Append(lid).AppendLine("',");
                    }                    
                    strSQL.Append("'" + dr["UCIF_Field_Name"].ToString() + "'");                 
                    strSQL.AppendLine(",'" + dr["UCIF_Display_Name"].ToString() + "'");
                    strSQL.AppendLine(",'" + dr["UCIF_Active_YN"].ToString() + "'");
                    strSQL.AppendLine(",'" + dr["UCIF_Misc1"].ToString() + "'");
                    strSQL.AppendLine(",'" + dr["UCIF_Misc2"].ToString() + "'");
                    strSQL.AppendLine(",'" + dr["UCIF_Misc3"].ToString() + "'");
                    strSQL.AppendLine(",'" + dr["UCIF_Misc4"].ToString() + "'");
                    strSQL.AppendLine(",'" + dr["UCIF_Misc5"].ToString() + "'");
                    strSQL.AppendLine(",'" + dr["UCIF_Docgen_YN"].ToString() + "'");
                    strSQL.AppendLine(",'" + dr["UCIF_Docgen_Deal_Event"].ToString() + "'");
                    strSQL.AppendLine(",'" + dr["UCIF_Docgen_Product_Event"].ToString() + "'");
                    strSQL.AppendLine(",'" + dr["UCIF_Docgen_Event"].ToString() + "'");
                    strSQL.AppendLine(",'" + dr["UCIF_Docgen_Level"].ToString() + "'");
                    // The printed messages show, field by field, whether the script inserted the
                    // row or found it already present.
                    strSQL.AppendLine("Print 'UCP_Intersection_Field_Master " + dr["UCIF_Field_Name"] + " inserted successfully'");
                    strSQL.AppendLine("");
                    strSQL.AppendLine("End  ");
                    strSQL.AppendLine("Else");
                    strSQL.AppendLine("BEGIN");
                    strSQL.AppendLine(" Print 'UCP_Intersection_Field_Master  " + dr["UCIF_Field_Name"] + " already exist'");
                    // For an existing field, every column except UCIF_Field_Name and UCIF_Id is
                    // overwritten with the exported values, so the target row keeps its own id.
                    strSQL.Append("Update ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..UCP_Intersection_Field_Master");
                    strSQL.AppendLine("Set");                    
                    strSQL.AppendLine("UCIF_Display_Name='" + dr["UCIF_Display_Name"].ToString() + "'");                                       
                    strSQL.AppendLine(",UCIF_Active_YN='" + dr["UCIF_Active_YN"].ToString() + "'");
                    strSQL.AppendLine(",UCIF_Misc1='" + dr["UCIF_Misc1"].ToString() + "'");
                    strSQL.AppendLine(",UCIF_Misc2='" + dr["UCIF_Misc2"].ToString() + "'");
                    strSQL.AppendLine(",UCIF_Misc3='" + dr["UCIF_Misc3"].ToString() + "'");
                    strSQL.AppendLine(",UCIF_Misc4='" + dr["UCIF_Misc4"].ToString() + "'");
                    strSQL.AppendLine(",UCIF_Misc5='" + dr["UCIF_Misc5"].ToString() + "'");
                    strSQL.AppendLine(",UCIF_Docgen_YN='" + dr["UCIF_Docgen_YN"].ToString() + "'");
                    strSQL.AppendLine(",UCIF_Docgen_Deal_Event='" + dr["UCIF_Docgen_Deal_Event"].ToString() + "'");
                    strSQL.AppendLine(",UCIF_Docgen_Product_Event='" + dr["UCIF_Docgen_Product_Event"].ToString() + "'");
                    strSQL.AppendLine(",UCIF_Docgen_Event='" + dr["UCIF_Docgen_Event"].ToString() + "'");
                    strSQL.AppendLine(",UCIF_Docgen_Level='" + dr["UCIF_Docgen_Level"].ToString() + "'");
                    strSQL.AppendLine("Where UCIF_Field_Name='" + dr["UCIF_Field_Name"].ToString() + "'");
                    strSQL.AppendLine("End");
                }
                // The result starts with the print line and then the two dated comments, followed
                // by the per-row blocks.
                finalScript.AppendLine("print 'UCP_Intersection_Field_Master Begin: '");
                finalScript.AppendLine("/****** UCP_Intersection_Field_Master Insert Script Date: " + System.DateTime.Now.ToString("yyyy-MMM-dd hh:mm:ss tt") + " ******/");
                finalScript.AppendLine(strSQL.ToString());
                finalScript.AppendLine("");
                return finalScript.ToString();
            }
            
            catch (Exception e)
            {
                // Logs the full exception text, then rethrows so the caller still sees the
                // failure.
                logobj.writelog(NDLib.Core.Com.Core_Log.LogType.Error_log, "Error occured in DB_IntersectionFieldMaster: " + e.ToString());
                throw e;
            }
        }
        #endregion
        /// <summary>
        /// Returns true only when the value, turned into invariant-culture text, parses as an int
        /// under NumberStyles.Any. For example, "1,234" gives true, while "12.5" or anything
        /// outside the int range gives false. Null and the empty string return false without
        /// parsing.
        /// </summary>
        bool IsNumeric(object expression)
        {

            if (expression == null || expression.Equals("") == true)
            {
                return false;
            }
            int result = 0;
            return int.TryParse(Convert.ToString(expression, CultureInfo.InvariantCulture), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out result);
        }

        public DataTable DB_Insert_Index()
        {
            IDbDataParameter[] param = new IDbDataParameter[1];
            try
            {

                param[0] = new SqlParameter("@TableNames", "");
                // Runs UCP_GenerateIndexScripts through a fresh accessor on the common database
                // and returns its table unchanged.
                return PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetDataTableFromStProc("UCP_GenerateIndexScripts", param);
            }
            catch (Exception ex)
            {
                logobj.writelog(NDLib.Core.Com.Core_Log.LogType.Error_log, "Error occurred in DB_Insert_Index: " + ex.ToString());
                throw ex;
            }
        }

        #region GetTransactionData

        public DataTable DB_GetTransactionData()
        {
            DataTable dt1 = new DataTable();
            DataTable dt = new DataTable();
            try
            {

                strSQL = new StringBuilder();
                // NOLOCK reads without taking shared locks, so rows from transactions that have
                // not committed yet may show up in the list.
                strSQL.AppendLine("SELECT UCP_Object_Name FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_TransactionDataList WITH (NOLOCK)");
                strSQL.AppendLine(" WHERE UCP_Object_Type = 'Table' ");
                return PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetDataTable(strSQL.ToString());
            }
            catch (Exception ex)
            {
                logobj.writelog(NDLib.Core.Com.Core_Log.LogType.Error_log, "Error occirred in DB_GetTransactionData: " + ex.ToString());
                throw ex;

            }
            finally
            {
                // This finally block runs after the query text has already been read, so clearing
                // strSQL does not affect this query. DB_IntersectionFieldMaster assigns a new
                // builder before using it, so the null left here does not reach that method.
                strSQL = null;
            }
        }

        #endregion


        public DataTable DB_GetTableScript()
        {
            try
            {
                // Returns the table from UCP_GenerateTableScripts unchanged; the service layer
                // maps it to ScriptData.
                return PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetDataTableFromStProc("UCP_GenerateTableScripts");
            }
            catch (Exception ex)
            {
                logobj.writelog(NDLib.Core.Com.Core_Log.LogType.Error_log, "Error occurred in DB_GetTableScript: " + ex.ToString());
                throw ex;
            }
        }

        public DataTable DB_GetStoredProcedureScripts()
        {
            try
            {
                // Same pattern, for UCP_GenerateSPScripts.
                return PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetDataTableFromStProc("UCP_GenerateSPScripts");
            }
            catch (Exception ex)
            {
                logobj.writelog(NDLib.Core.Com.Core_Log.LogType.Error_log, "Error occurred in DB_GetStoredProcedureScripts: " + ex.ToString());
                throw ex;
            }
        }

        public DataTable DB_GetUDTScripts()
        {
            try
            {
                // Same pattern, for UCP_GenerateUDTScripts.
                return PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetDataTableFromStProc("UCP_GenerateUDTScripts");
            }
            catch (Exception ex)
            {
                logobj.writelog(NDLib.Core.Com.Core_Log.LogType.Error_log, "Error occurred in DB_GetUDTScripts: " + ex.ToString());
                throw ex;
            }
        }
    }
}
