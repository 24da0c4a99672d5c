/*
 * Reads and saves rows of the UCP_intersection_mapping table in the common database by building
 * T-SQL text in a StringBuilder and running it through an accessor from PELRORIO_DB_FACTORY.
 * DB_Get_IntersectionMapping_Data returns the rows of one Template_ID with one extra computed
 * column. DB_Update_IntersectionMapping updates the row matching Template_ID and Inter_ID, or
 * inserts a new row when Inter_ID is an empty string, inside a transaction. Both methods keep the
 * accessor and builder in instance fields only for one call and clear them in finally, and every
 * text value goes through EscapeSql before it is quoted.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Text;
using PelroRio.Services.PelriVo;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.PelriVo
{
    internal class DB_Intersection_Mapping
    {
        #region *** PRIVATE DATA MEMBERS ***

        // SQL Builder....
        private StringBuilder strSQL;

        // DB Connection Object...
        private IFINIQDBAccess oConn;

        #endregion * PRIVATE DATA MEMBERS_ENDS ***

        // Doubles single quotes so a value stays inside its SQL string literal.
        private static string EscapeSql(string value)
        {
            // Each ' becomes '', so O'Neil is written as O''Neil; null stays null, and Append then
            // adds nothing.
            return value == null ? null : value.Replace("'", "''");
        }
       
        /// <summary>
        /// To Get the Intersection Mapping Details.
        /// </summary>
        public DataTable DB_Get_IntersectionMapping_Data(string Template_ID)
        {
            DataTable dt = new DataTable();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                // Field_Visible_YN1 copies Field_Visible_YN but replaces NULL or an empty string
                // with 'NN', so a missing flag reads as 'NN'; SELECT * still returns the raw
                // column beside it.
                strSQL.Append("SELECT *, case when isnull(Field_Visible_YN,'')='' then 'NN' else Field_Visible_YN end as Field_Visible_YN1  FROM ")
                      .Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..UCP_intersection_mapping  WITH (NOLOCK)");
                 // Rows are limited to one template and sorted by Intersection_Field; a null
                 // Template_ID becomes '' and matches only rows with an empty Template_ID.
                 strSQL.Append("WHERE Template_ID = '").Append(EscapeSql(Template_ID)).AppendLine("' ORDER BY Intersection_Field");

                dt = oConn.GetDataTable(strSQL.ToString());
                return dt;
            }
            catch (Exception ex)
            {               
                throw ex;
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// To Update the Intersection Mapping Details.
        /// </summary>
        public bool DB_Update_IntersectionMapping(Intersection_Mapping_Details arr_Intersection_Mapping_Details)
        {
            DataTable dt = new DataTable();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                oConn.BeginTransaction(OnErrorAction.RollBack);
                // An empty Inter_ID means a new mapping and takes the INSERT branch; any other
                // value takes the UPDATE branch for an existing row.
                if (arr_Intersection_Mapping_Details.Inter_ID != "")
                {
                    strSQL.Append("UPDATE ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..UCP_intersection_mapping");
                    // Every field is read with ToString(), so a null property throws
                    // NullReferenceException, which the catch block turns into a rollback and
                    // rethrow; an empty string is stored as ''.
                    strSQL.Append("SET Intersection_Field = '").Append(EscapeSql(arr_Intersection_Mapping_Details.Intersection_Field.ToString())).AppendLine("'," );
                    strSQL.Append(" UCP_Clone_Field = '").Append(EscapeSql(arr_Intersection_Mapping_Details.UCP_Clone_Field.ToString())).AppendLine("'," );
                    // UCP_Clone_Count and UCP_Count_Dir are not in the SET list, so an update
                    // leaves them as they are, while the insert branch writes them.
                    strSQL.Append(" UCP_Clone_Sum = '").Append(EscapeSql(arr_Intersection_Mapping_Details.UCP_Clone_Sum.ToString())).AppendLine("'," );
                    strSQL.Append(" application = '").Append(EscapeSql(arr_Intersection_Mapping_Details.application.ToString())).AppendLine("'," );
                    strSQL.Append(" Deal_Dir = '").Append(EscapeSql(arr_Intersection_Mapping_Details.Deal_Dir.ToString())).AppendLine("'," );
                    strSQL.Append(" UCP_Field_Dir = '").Append(EscapeSql(arr_Intersection_Mapping_Details.UCP_Field_Dir.ToString())).AppendLine("'," );
                    strSQL.Append(" UCP_Sum_Dir = '").Append(EscapeSql(arr_Intersection_Mapping_Details.UCP_Sum_Dir.ToString())).AppendLine("'," );
                    strSQL.Append(" Field_Visible_YN = '").Append(EscapeSql(arr_Intersection_Mapping_Details.Field_Visible_YN.ToString())).AppendLine("'," );
                    strSQL.Append(" Active_YN = '").Append(EscapeSql(arr_Intersection_Mapping_Details.Active_YN.ToString())).AppendLine("'," );
                    strSQL.Append(" Cascade_YN = '").Append(EscapeSql(arr_Intersection_Mapping_Details.Cascade_YN.ToString())).AppendLine("'," );
                    strSQL.Append(" Misc1 = '").Append(EscapeSql(arr_Intersection_Mapping_Details.Misc1.ToString())).AppendLine("'," );
                    strSQL.Append(" Misc2 = '").Append(EscapeSql(arr_Intersection_Mapping_Details.Misc2.ToString())).AppendLine("'," );
                    strSQL.Append(" Misc3 = '").Append(EscapeSql(arr_Intersection_Mapping_Details.Misc3.ToString())).AppendLine("'," );
                    // UCP_Mode is the last SET item, so it has no trailing comma.
                    strSQL.Append(" UCP_Mode = '").Append(EscapeSql(arr_Intersection_Mapping_Details.UCP_Mode.ToString())).AppendLine("'");
                    // Both Template_ID and Inter_ID must match, so the update touches a row only
                    // within its own template.
                    strSQL.Append(" WHERE Template_ID = '").Append(EscapeSql(arr_Intersection_Mapping_Details.Template_ID.ToString())).AppendLine("'");
                    strSQL.Append(" AND Inter_ID = '").Append(EscapeSql(arr_Intersection_Mapping_Details.Inter_ID.ToString())).AppendLine("'");
                   
                    // When ExecuteSQL returns false, the transaction is rolled back here and false
                    // is returned, and the finally block still calls CommitTransaction afterwards.
                    if (oConn.ExecuteSQL(strSQL.ToString()))
                    {
                        return true;
                    }
                    else
                    {
                        oConn.RollBackTransaction(true);
                        return false;
                    }
                }
                else
                {
                    // The column list fixes the order, so each value line below must stay at the
                    // same position as its column; Template_ID is third in both lists, and the
                    // statement supplies no Inter_ID.
                    strSQL.Append("INSERT INTO ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..UCP_intersection_mapping");
                    strSQL.AppendLine("( Intersection_Field,");
                    strSQL.AppendLine(" UCP_Clone_Field, ");
                    strSQL.AppendLine(" Template_ID,");
                    strSQL.AppendLine(" UCP_Clone_Sum,");
                    strSQL.AppendLine(" UCP_Clone_Count,");
                    strSQL.AppendLine(" UCP_Field_Dir,");
                    strSQL.AppendLine(" application ,");
                    strSQL.AppendLine(" UCP_Sum_Dir ,");
                    strSQL.AppendLine(" UCP_Count_Dir ,");
                    strSQL.AppendLine(" Deal_Dir ,");
                    strSQL.AppendLine(" Field_Visible_YN ,");
                    strSQL.AppendLine(" Active_YN ,");
                    strSQL.AppendLine(" Misc1 ,");
                    strSQL.AppendLine(" Misc2 ,");
                    strSQL.AppendLine(" Cascade_YN ,");
                    strSQL.AppendLine(" UCP_Mode ,");
                    strSQL.AppendLine(" Misc3) VALUES(");
                    strSQL.Append("'").Append(EscapeSql(arr_Intersection_Mapping_Details.Intersection_Field.ToString())).AppendLine("'," );
                    strSQL.Append("'").Append(EscapeSql(arr_Intersection_Mapping_Details.UCP_Clone_Field.ToString())).AppendLine("'," );
                    strSQL.Append("'").Append(EscapeSql(arr_Intersection_Mapping_Details.Template_ID.ToString())).AppendLine("'," );
                    strSQL.Append("'").Append(EscapeSql(arr_Intersection_Mapping_Details.UCP_Clone_Sum.ToString())).AppendLine("',");
                    strSQL.Append("'").Append(EscapeSql(arr_Intersection_Mapping_Details.UCP_Clone_Count.ToString())).AppendLine("',");
                    strSQL.Append("'").Append(EscapeSql(arr_Intersection_Mapping_Details.UCP_Field_Dir.ToString())).AppendLine("',");
                    strSQL.Append("'").Append(EscapeSql(arr_Intersection_Mapping_Details.application.ToString())).AppendLine("',");
                    strSQL.Append("'").Append(EscapeSql(arr_Intersection_Mapping_Details.UCP_Sum_Dir.ToString())).AppendLine("',");
                    strSQL.Append("'").Append(EscapeSql(arr_Intersection_Mapping_Details.UCP_Count_Dir.ToString())).AppendLine("',");
                    strSQL.Append("'").Append(EscapeSql(arr_Intersection_Mapping_Details.Deal_Dir.ToString())).AppendLine("',");
                    strSQL.Append("'").Append(EscapeSql(arr_Intersection_Mapping_Details.Field_Visible_YN.ToString())).AppendLine("',");
                    strSQL.Append("'").Append(EscapeSql(arr_Intersection_Mapping_Details.Active_YN.ToString())).AppendLine("',");
                    strSQL.Append("'").Append(EscapeSql(arr_Intersection_Mapping_Details.Misc1.ToString())).AppendLine("',");
                    strSQL.Append("'").Append(EscapeSql(arr_Intersection_Mapping_Details.Misc2.ToString())).AppendLine("',");
                    strSQL.Append("'").Append(EscapeSql(arr_Intersection_Mapping_Details.Cascade_YN.ToString())).AppendLine("',");
                    strSQL.Append("'").Append(EscapeSql(arr_Intersection_Mapping_Details.UCP_Mode.ToString())).AppendLine("',");
                    // The last value closes the VALUES list with ')' instead of a comma.
                    strSQL.Append("'").Append(EscapeSql(arr_Intersection_Mapping_Details.Misc3.ToString())).AppendLine("')");
                   
                    if (oConn.ExecuteSQL(strSQL.ToString()))
                    {
                        return true;
                    }
                    else
                    {
                        // Same handling as the update branch: a false result is rolled back and
                        // reported as false.
                        oConn.RollBackTransaction(true);
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from a null property's ToString, rolls the
                // transaction back and is rethrown to the caller.
                oConn.RollBackTransaction(true);
                throw ex;
            }
            finally
            {
                // CommitTransaction runs after either branch, after a false result, and after the
                // catch block, and then both fields are cleared.
                oConn.CommitTransaction(OnErrorAction.RollBack, true);
                oConn = null;
                strSQL = null;
            }
        }
    }
}
