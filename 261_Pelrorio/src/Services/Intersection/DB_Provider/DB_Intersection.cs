/*
 * Reads, upserts and soft-deletes rows of UCP_Intersection_Field_Master in the common database.
 * Each method gets a fresh accessor from PELRORIO_DB_FACTORY for DBN.CommonDBName and runs either
 * inline SQL or a stored procedure. It then sets the instance fields it used back to null in a
 * finally block, so the fields hold state only for the length of one call and the methods need no
 * set order. Reads hand back a DataTable that the service layer turns into data contracts, and
 * writes hand back a boolean. Deleting only sets UCIF_Active_YN to 'N'.
 */
namespace PelroRio.Services.Intersection.DB_Provider
{
    #region Namespaces

    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Text;
    using PelroRio.SVCLib.Core.DB;
    using PelroRio.SVCLib.Core.Com;
    using PelroRio.Services.Intersection.DataContract;

    #endregion

    /// <summary>
    /// Provider for intersection field rows. The service layer creates a new instance for each
    /// operation.
    /// </summary>
    internal class DB_Intersection
    {
        #region Vaariables
        /// <summary>
        /// Builder for the inline SQL of the current call. The read methods set it back to null in
        /// their finally blocks.
        /// </summary>
        StringBuilder strSQL;
        StringBuilder SQL;
        /// <summary>
        /// Accessor used by the read methods. It is assigned at the start of a call and cleared in
        /// finally.
        /// </summary>
        IFINIQDBAccess I_dbConn; 
        /// <summary>
        /// Accessor used by DB_DeleteRecords, which clears it in its own finally.
        /// </summary>
        IFINIQDBAccess oConn;
        #endregion

        #region DB Get Position 
        /// <summary>
        /// Fill Intersection Records
        /// </summary>
        /// <returns></returns>
        internal DataTable DB_FillIntersectionRecords()
        {
            try
            {
                this.strSQL = new StringBuilder();

                // The accessor is bound to the common database, and the table below is also
                // qualified with the common database name in the Database..Table form.
                this.I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Selects every listed column of the master table with no WHERE filter, so
                // inactive rows come back as well. The text returned by DB_Com_Methods.WNLC() is
                // appended directly after the table name.
                strSQL.AppendLine("select [UCIF_Id], [UCIF_Field_Name],[UCIF_Display_Name],[UCIF_Active_YN],[UCIF_Misc1],[UCIF_Misc2],[UCIF_Misc3],[UCIF_Misc4],[UCIF_Misc5],[UCIF_Docgen_YN],[UCIF_Docgen_Deal_Event],[UCIF_Docgen_Product_Event],[UCIF_Docgen_Event],[UCIF_Docgen_Level] from  ")
                        .Append(PELRORIO_DBN.Instance().CommonDBName)
                        .Append("..UCP_Intersection_Field_Master")
                        .Append(DB_Com_Methods.WNLC());

                // The whole result comes back as one DataTable. Any error goes through the catch
                // to the caller.
                return this.I_dbConn.GetDataTable(strSQL.ToString());

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Runs on success and on failure, so no builder or accessor is left on the
                // instance after the call.
                strSQL = null;
                this.I_dbConn = null;
            }
        }

        internal DataTable DB_Fill_Intersection_Records(string Misc1, string Active, string Name)
        {
            try
            {
                this.strSQL = new StringBuilder();
                this.I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] pms ={
                                         new SqlParameter("@Misc1",Misc1),
                                         new SqlParameter("@Active",Active),
                                         new SqlParameter("@Name",Name),
                                         };
                return this.I_dbConn.GetDataTableFromStProc("UCP_FillIntersectionFieldMasterRecords", pms);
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

        #endregion
        #region Add / Edit same Procedure

        /// <summary>
        /// insert or update Intersection Records
        /// </summary>
        /// <param name="objIntersectionDetails"></param>
        /// <returns></returns>
        public bool InsertUpdate_Intersection_Records(DC_UCP_Intersection_Field_Master objIntersectionDetails)
        {
            // Add and edit share one procedure: @UCIF_Id is sent along with the other columns. A
            // null objIntersectionDetails throws NullReferenceException here, before the try and
            // before any database work.
            IDbDataParameter[] pms ={
                                		new SqlParameter("@UCIF_Field_Name",objIntersectionDetails.UCIF_Field_Name),
                                        new SqlParameter("@UCIF_Display_Name",objIntersectionDetails.UCIF_Display_Name),
                                         new SqlParameter("@UCIF_Active_YN",objIntersectionDetails.UCIF_Active_YN),
                                         new SqlParameter("@UCIF_Misc1",objIntersectionDetails.UCIF_Misc1),
                                         new SqlParameter("@UCIF_Misc2",objIntersectionDetails.UCIF_Misc2),
                                         new SqlParameter("@UCIF_Misc3",objIntersectionDetails.UCIF_Misc3),
                                         new SqlParameter("@UCIF_Misc4",objIntersectionDetails.UCIF_Misc4),
                                         new SqlParameter("@UCIF_Misc5",objIntersectionDetails.UCIF_Misc5),
                                         new SqlParameter("@UCIF_Docgen_YN",objIntersectionDetails.UCIF_Docgen_YN),
                                         new SqlParameter("@UCIF_Docgen_Deal_Event",objIntersectionDetails.UCIF_Docgen_Deal_Event),
                                        new SqlParameter("@UCIF_Docgen_Product_Event",objIntersectionDetails.UCIF_Docgen_Product_Event),
                                        new SqlParameter("@UCIF_Docgen_Event",objIntersectionDetails.UCIF_Docgen_Event),
                                        new SqlParameter("@UCIF_Docgen_Level",objIntersectionDetails.UCIF_Docgen_Level),
                                        new SqlParameter("@UCIF_Id",objIntersectionDetails.UCIF_Id)
                                         };

            IFINIQDBAccess oConn = null;
            // This accessor, which runs the procedure, is obtained outside the try, so a factory
            // failure here skips both the catch and the finally.
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The result is the accessor's own boolean from ExecuteStoredProc, passed on
                // without change.
                if (oConn.ExecuteStoredProc("UCP_InsertUpdateIntersectionRecords", pms))
                {
                    return true;
                }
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

        /// <summary>
        /// InActive Intersection Records
        /// </summary>
        /// <param name="UCIF_Id"></param>
        /// <returns></returns>
        internal bool DB_DeleteRecords(string UCIF_Id)
        {
            StringBuilder strSql = null;

            try
            {
                // Splits the comma-separated ids and keeps only pieces that int.TryParse accepts
                // after trimming. Each kept id is written back out with int.ToString, so only
                // integer text reaches the SQL below. Example: " 3, x,7,,12" keeps 3, 7 and 12,
                // which become "3,7,12". A null argument is treated as an empty string.
                List<string> ids = new List<string>();
                foreach (string part in (UCIF_Id ?? "").Split(','))
                {
                    int id;
                    if (int.TryParse(part.Trim(), out id))
                        ids.Add(id.ToString());
                }
                // When nothing parses (null, empty or all non-numeric input), the method returns
                // false without opening the database.
                if (ids.Count == 0)
                    return false;

                this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSql = new StringBuilder("");
                // Soft delete: matching rows stay in the table with UCIF_Active_YN = 'N', and
                // DB_FillIntersectionRecords still returns them. A repeated id in the list has no
                // extra effect inside IN.
                strSql.AppendLine("update " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Intersection_Field_Master WITH (ROWLOCK) set UCIF_Active_YN ='N'  WHERE UCIF_Id IN (" + string.Join(",", ids) + ")");
                if (this.oConn.ExecuteSQL(strSql.ToString()))
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                // Wraps the failure in a new Exception that carries the original message and keeps
                // the original as InnerException. The service layer reads
                // GetBaseException().Message, so its callers see the original text.
                throw new Exception("Error occurred at DB_DeleteProduct_Informations() : " + ex.Message, ex);
            }
            finally
            {
                // Clears the accessor whether or not the update ran.
                this.oConn = null;
            }
        }

        #endregion
    }
}
