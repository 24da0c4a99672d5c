/*
 * Finds the visual template data for one note in two queries on the common database. The first
 * query joins the note to its scheme code and active template id. Only if that query returns a row
 * does the second run: it fetches the template id, code, name and Visual for that scheme and
 * template pair, limited to the two beneficiary values. Both queries use one accessor and builder,
 * held in fields and cleared afterwards.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.DB_Provider.ProductVisual
{
    class DB_UCP_ProductVisual
    {
        /// <summary>
        /// Assigned at the start of each call and nulled in finally, so nothing carries over
        /// between calls.
        /// </summary>
        IFINIQDBAccess oConn = null;
        StringBuilder SQLData = null;

        internal DataTable DB_GetProductVisual(string sNoteMasterID)
        {
            DataTable oDataTable_ProductvisualPath = new DataTable();
            DataTable oDataTable_Templateid = new DataTable();
            try
            {
                SQLData = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQLData.AppendLine(" select SC.Scheme_Code,TM.Template_id from " + PELRORIO_DBN.Instance().CommonDBName + @"..note_master NM WITH(NOLOCK) " +
                    " join " + PELRORIO_DBN.Instance().CommonDBName + @"..Scheme_Codes SC WITH(NOLOCK) ");
                SQLData.AppendLine(" on NM.type=SC.Scheme_Alias  ");
                SQLData.AppendLine(" join " + PELRORIO_DBN.Instance().CommonDBName + @"..Template_Master TM WITH (NOLOCK)");
                SQLData.AppendLine(" on NM.Template_ID = TM.Template_id ");
                // Doubling single quotes keeps the id inside the string literal, so O'B becomes
                // O''B.
                SQLData.Append(" where Note_Master_Id= '" + sNoteMasterID.Trim().Replace("'", "''") + "'");
                // A null active flag counts as active.
                SQLData.Append(" AND ISNULL(TM.ActiveYN_Flag, 'Y')='Y' ");
                oDataTable_Templateid = oConn.GetDataTable(SQLData.ToString());

                // With no match, the method returns the empty table created at the start, which
                // has no columns.
                if (oDataTable_Templateid.Rows.Count > 0)
                {
                    SQLData = null;
                    SQLData = new System.Text.StringBuilder();
                    SQLData.AppendLine(" SELECT  TM.Template_Id, TM.Template_Code, TM.Template_Name,Visual ");
                    SQLData.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + @"..Template_Master TM With(NOLOCK), " + PELRORIO_DBN.Instance().CommonDBName + @"..Scheme_Template ST With(NOLOCK) ");
                    // Column 0 is Scheme_Code and column 1 is Template_id, and only the first row
                    // is read.
                    SQLData.AppendLine(" Where TM.Template_ID = ST.ST_Template_ID And ST_Scheme_Code = '" + oDataTable_Templateid.Rows[0][0].ToString().Replace("'", "''") + "' And ST.ActiveYN_Flag = 'Y' ");
                    SQLData.AppendLine(" and TM.Beneficiary IN ('SNDOCG','PPDOCG') and Template_id = '" + oDataTable_Templateid.Rows[0][1].ToString().Replace("'", "''") + "' ");
                    SQLData.Append(" AND ISNULL(TM.ActiveYN_Flag, 'Y')='Y' ");

                    oDataTable_ProductvisualPath = oConn.GetDataTable(SQLData.ToString());
                }
                return oDataTable_ProductvisualPath;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                SQLData = null;
                oConn = null;
            }


        }
    }
}
