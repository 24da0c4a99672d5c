/*
 * Reads and writes index fixing data in the common database. It covers index details from a stored
 * procedure, a table-valued save of fixing history, deletion of one history row, an index's
 * default fixing, and fixing history over a date range. DB_GetIndex always sets the shared oConn
 * field, and nothing here resets it. DB_get_DefaultRate, DB_Update_DefaultRate, DB_get_Date and
 * DB_get_DateHistory create an accessor only when the field is still null, so after the first call
 * one accessor is reused for the object's lifetime. DB_Save_Index_History_Details and
 * DB_Delete_Index_History_Details use a local accessor instead.
 */
using PelroRio.DataContracts.UCP_Index;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.DB;
using System.Data;
using System;
using System.Text;
using System.Data.SqlClient;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.DB_Provider.UCP_Index
{
    class DB_UCP_Index
    {
        /// <summary>
        /// Shared between methods; several of them reset it to null in finally, so each method
        /// creates a new builder before appending to it.
        /// </summary>
        StringBuilder SQLData = null;
        IFINIQDBAccess oConn = null;

        /// <summary>
        /// Builds the note-id parameter as a SqlParameter directly and returns the rows of
        /// UCP_GetIndex_Details. Because it always replaces oConn, later calls that check for null
        /// reuse this accessor.
        /// </summary>
        internal DataTable DB_GetIndex(string noteMasterId)
        {
            IDbDataParameter[] Param = new IDbDataParameter[1];

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                Param[0] = new SqlParameter("@noteMasterId", noteMasterId);

                return oConn.GetDataTableFromStProc("UCP_GetIndex_Details", Param);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public bool DB_Save_Index_History_Details(DC_UCP_IndexHistory[] I_objIndexHistory, string UserID )
        {
            IFINIQDBAccess oConn = null;
            IDbDataParameter[] oParam = new IDbDataParameter[2];
            DataTable oDT = null;
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                if (I_objIndexHistory != null)
                {
                    oDT = I_objIndexHistory.ToDataTable();
                    oParam[0] = new SqlParameter("@UDT_IndexHistory", oDT);
                    oParam[1] = new SqlParameter("@UserID", UserID);

                    return oConn.ExecuteStoredProc("UCP_Save_Index_History", oParam);
                }

                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public bool DB_Delete_Index_History_Details(string I_IH_ID )
        {
            IFINIQDBAccess oConn = null;
            IDbDataParameter[] oDataParam = new IDbDataParameter[1];
            try
            {
                SQLData = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData.AppendLine("");
                // Deletes the history row whose IH_ID matches. The database name is appended as
                // text between the two literal parts of the statement.
                SQLData.AppendLine(" DELETE FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Index_History ");
                SQLData.AppendLine(" WHERE  IH_ID = @I_IH_ID ");
                oDataParam[0] = oConn.GetINParameter("@I_IH_ID", I_IH_ID);

                if (oConn.ExecuteSQL(SQLData.ToString(), oDataParam))
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                SQLData = null;
            }
        }

        /// <summary>
        /// Reads IM_Default_Fixing for one index as a string through ExecuteStringScalar; a null
        /// IM_ID is sent as an empty string. The local variable shares the method's name and only
        /// carries the scalar to the return.
        /// </summary>
        public string DB_get_DefaultRate(string IM_ID )
        {
            IDbDataParameter[] oDataParam = new IDbDataParameter[1];
            string DB_get_DefaultRate = "";
            SQLData = new StringBuilder();
            try
            {
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                SQLData.AppendLine("  select IM_Default_Fixing from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Index_Master WITH(NOLOCK) ");
                SQLData.AppendLine(" WHERE  IM_ID = @ProdCode");
                oDataParam[0] = oConn.GetINParameter("@ProdCode", IM_ID ?? "");
                DB_get_DefaultRate = oConn.ExecuteStringScalar(SQLData.ToString(), oDataParam, "");
                return DB_get_DefaultRate;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                SQLData = null;
            }
        }

        /// <summary>
        /// Writes a new default fixing for one index. Unlike the read, both inputs are passed as
        /// they are, without an empty-string fallback.
        /// </summary>
        public bool DB_Update_DefaultRate(string IM_ID, string fixRate )
        {
            IDbDataParameter[] oDataParam = new IDbDataParameter[2];
            SQLData = new StringBuilder();
            try
            {
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                SQLData.AppendLine("  Update   ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Index_Master WITH(ROWLOCK) ");
                SQLData.AppendLine(" set IM_Default_Fixing = @fixRate");
                SQLData.AppendLine(" WHERE  IM_ID= @IM_ID");
                oDataParam[0] = oConn.GetINParameter("@fixRate", fixRate);
                oDataParam[1] = oConn.GetINParameter("@IM_ID", IM_ID);

                bool DB_Change_Status = false;
                DB_Change_Status = oConn.ExecuteSQL(SQLData.ToString(), oDataParam);
                if (DB_Change_Status)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                SQLData = null;
            }
        }


        /// <summary>
        /// Returns one index's fixings with the date in two display forms, both with spaces
        /// replaced by dashes. FIXING_DATE uses style 106, which has a four-digit year;
        /// IH_Fixing_Date uses style 6, which has a two-digit year. With Dateflag true every fixing
        /// of the index is returned. With false, only fixings between the from and to dates are
        /// returned, both ends included.
        /// </summary>
        public DataTable DB_get_Date(UCP_Index_DateRequest oReq )
        {
            IDbDataParameter[] oDataParam = new IDbDataParameter[3];
            SQLData = new StringBuilder();
            try
            {
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                SQLData.AppendLine("");
                if (oReq.Dateflag)
                {
                    // Ordering here is by the date itself, not the formatted text
                    // column.
                    SQLData.AppendLine(" Select  Replace(Convert(VARCHAR(11), CONVERT(DATE, IH_Fixing_Date, 106), 106), ' ', '-')  AS FIXING_DATE,replace(convert(varchar(20),IH_Fixing_Date,6),' ','-') as IH_Fixing_Date,IH_Fixing_Value FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Index_History with(NOLOCK) WHERE IH_IM_ID = @lstIndex order by Convert(Datetime,IH_Fixing_Date) asc");

                }
                else if (!oReq.Dateflag)
                {

                    SQLData.AppendLine(" Select Replace(Convert(VARCHAR(11), CONVERT(DATE, IH_Fixing_Date, 106), 106), ' ', '-')  AS FIXING_DATE,replace(convert(varchar(20),IH_Fixing_Date,6),' ','-') as IH_Fixing_Date,IH_Fixing_Value FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Index_History with(NOLOCK) WHERE IH_IM_ID = @lstIndex and IH_Fixing_Date between @dtpindexfromdate and @dtpindextodate order by Convert(Datetime,IH_Fixing_Date) asc");

                }

                oDataParam[0] = oConn.GetINParameter("@lstIndex", oReq.lstIndex);
                // Both dates go through Core_Date.PelroRioDate in both branches, so bad input
                // fails even when the range is not used.
                oDataParam[1] = oConn.GetINParameter("@dtpindexfromdate", Core_Date.PelroRioDate(oReq.dtpindexfromdate));
                oDataParam[2] = oConn.GetINParameter("@dtpindextodate", Core_Date.PelroRioDate(oReq.dtpindextodate));
                return oConn.GetDataTable(SQLData.ToString(), oDataParam);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the history rows of one index between two dates, for editing. Each row carries
        /// the date dashed in style 106, the value, the update time and user, IH_ID (the key
        /// DB_Delete_Index_History_Details takes), and a constant 'X' column named Del.
        /// </summary>
        public DataTable DB_get_DateHistory(UCP_Index_DateRequest oReq)
        {
            IDbDataParameter[] oDataParam = new IDbDataParameter[3];
            DataTable Dt = null;
            SQLData = new StringBuilder();
            try
            {
                if(oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                SQLData.AppendLine("");
                SQLData.AppendLine("SELECT ");
                SQLData.AppendLine(" Replace(Convert(VARCHAR(11), CONVERT(DATE, IH_Fixing_Date, 106), 106), ' ', '-') as FIXING_DATE,IH_Fixing_Value ,");
                SQLData.AppendLine(" IH_Updated_At, IH_Updated_By,IH_ID ,'X' as Del ");
                SQLData.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Index_History WITH(NOLOCK) ");
                SQLData.AppendLine(" Where ");
                SQLData.AppendLine(" IH_IM_ID= @lstIndex");
                // Both bounds are converted to date on the server, so any time part in the inputs
                // is dropped before the inclusive BETWEEN test.
                SQLData.AppendLine("and IH_Fixing_Date between CONVERT(date,@dtpindexfromdate) and CONVERT(date,@dtpindextodate)");
                SQLData.AppendLine(" ORDER BY CONVERT(DateTime, IH_Fixing_Date,101) asc");
                oDataParam[0] = oConn.GetINParameter("@lstIndex", oReq.lstIndex);
                oDataParam[1] = oConn.GetINParameter("@dtpindexfromdate", Core_Date.PelroRioDate(oReq.dtpindexfromdate));
                oDataParam[2] = oConn.GetINParameter("@dtpindextodate", Core_Date.PelroRioDate(oReq.dtpindextodate));
                Dt = oConn.GetDataTable(SQLData.ToString(), oDataParam);
                if (Dt != null)
                {
                    return Dt;
                }
                return Dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
