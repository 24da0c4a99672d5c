/*
 * Data access for the troubleshooting helpdesk. It reads all issues or a filtered set, inserts or
 * updates one issue through a single stored procedure, and counts total and unanswered issues.
 * Each method gets its own accessor from PELRORIO_DB_FACTORY for DBN.CommonDBName. Reads and
 * counts return their results directly, and the write returns the accessor's boolean. Fields are
 * set to null in finally, so the methods need no set order.
 */
#region Namespaces
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Com;
using PelroRio.Services.Troubleshoot.DataContract;

#endregion

namespace PelroRio.Services.Troubleshoot.DB_Provider
{
    /// <summary>
    /// Provider for helpdesk issues. It keeps a builder and an accessor per call on the instance.
    /// </summary>
    internal class DB_Troubleshoot
    {
        StringBuilder strSQL;
        StringBuilder SQL;
        IFINIQDBAccess I_dbConn;

        internal DataTable DB_FillTroubleshootRecords()
        {
            try
            {
                this.strSQL = new StringBuilder();

                this.I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Unfiltered select * with a NOLOCK hint, so it can also read rows that other
                // transactions have not yet committed.
                strSQL.AppendLine("select * from  ")
                        .Append(PELRORIO_DBN.Instance().CommonDBName)
                        .Append("..Troubleshoot_Helpdesk WITH (NOLOCK)");

                // The whole result comes back as one DataTable, and errors go to the caller.
                return this.I_dbConn.GetDataTable(strSQL.ToString());

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                strSQL = null;
                this.I_dbConn = null;
            }
        }

        internal DataTable DB_Fill_Troubleshoot_Records(string Name, string Label)
        {
            try
            {
                this.strSQL = new StringBuilder();
                this.I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // Both filters are bound unchanged to UCP_FillTroubleshootHelpdesk, which decides
                // how they match.
                IDbDataParameter[] pms ={
                                         new SqlParameter("@Name",Name),
                                         new SqlParameter("@Label",Label),
                                         };
                return this.I_dbConn.GetDataTableFromStProc("UCP_FillTroubleshootHelpdesk", pms);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                strSQL = null;
                this.I_dbConn = null;
            }
        }

        public bool InsertUpdate_Troubleshoot_Records(DC_UCP_TroubleshootHelpdesk objTroubleshootDetails)
        {
            // Created_By is sent as @UpdatedBy, and Issue_ID goes with the rest so that one
            // procedure serves both insert and edit. A null argument throws NullReferenceException
            // here, before the try.
            IDbDataParameter[] pms ={
                                		new SqlParameter("@Issue",objTroubleshootDetails.Issue),
                                        new SqlParameter("@Label",objTroubleshootDetails.Label),
                                         new SqlParameter("@Type",objTroubleshootDetails.Type),
                                         new SqlParameter("@Solution1",objTroubleshootDetails.Solution1),
                                         new SqlParameter("@Solution2",objTroubleshootDetails.Solution2),
                                         new SqlParameter("@Solution3",objTroubleshootDetails.Solution3),
                                         new SqlParameter("@Solution4",objTroubleshootDetails.Solution4),
                                         new SqlParameter("@Solution5",objTroubleshootDetails.Solution5),
                                         new SqlParameter("@Solution6",objTroubleshootDetails.Solution6),
                                         new SqlParameter("@Solution7",objTroubleshootDetails.Solution7),
                                         new SqlParameter("@Solution8",objTroubleshootDetails.Solution8),
                                         new SqlParameter("@Solution9",objTroubleshootDetails.Solution9),
                                        new SqlParameter("@Solution10",objTroubleshootDetails.Solution10),
                                        new SqlParameter("@UpdatedBy",objTroubleshootDetails.Created_By),
                                        new SqlParameter("@Issue_Id",objTroubleshootDetails.Issue_ID)
                                         };

            IFINIQDBAccess oConn = null;
            // Obtained outside the try, so a failure here skips the catch and the finally.
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Returns the accessor's boolean for the procedure call.
                if (oConn.ExecuteStoredProc("UCP_InsertUpdateTroubleshootRecords", pms))
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                I_dbConn = null;
                pms = null;
            }
        }

        public int DB_Troubleshoot_CountofIssues()
        {
            try
            {
                this.I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // This local shadows the strSQL field, so the finally's strSQL = null clears the
                // field and leaves this local untouched.
                StringBuilder strSQL = new StringBuilder();
                strSQL.AppendLine("select count(Issue_ID) from " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Troubleshoot_Helpdesk ");
                // COUNT(Issue_ID) counts the rows whose Issue_ID is not null, and Convert.ToInt32
                // turns the scalar into an int.
                return Convert.ToInt32(I_dbConn.ExecuteScalar(strSQL.ToString(), ""));
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                strSQL = null;
                this.I_dbConn = null;
            }
        }

        public int DB_Troubleshoot_UnsolvedIssues()
        {
            try
            {
                this.I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                StringBuilder strSQL = new StringBuilder();
                // An issue counts as unsolved only when Solution1 is NULL. A Solution1 holding an
                // empty string is not counted.
                strSQL.AppendLine("select count(Issue_ID) from " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Troubleshoot_Helpdesk where Solution1 Is NULL");
                return Convert.ToInt32(I_dbConn.ExecuteScalar(strSQL.ToString(), ""));
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                strSQL = null;
                this.I_dbConn = null;
            }
        }

    }
}
