/*
 * Runs three reads against the common database and returns raw results: product details from a
 * stored procedure, deal-level schedule dates from an inline query, and a login's entity ID as a
 * scalar. The accessor lives in a shared field. The first two methods fetch a new accessor on
 * every call. The entity lookup fetches one only while the field is still null, so it reuses
 * whatever an earlier call on the same instance left there. On failure each method asks the
 * accessor to roll back and then rethrows.
 */
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Com;


using System;

using System.Text;

using System.Data;
using PelroRio.NDLib.Core;
using PelroRio.DataContracts.RuleBatch;

namespace PelroRio.DataClass.RuleBatch
{
    class DB_RuleBatch
    {
        /// <summary>
        /// Holds inline SQL text. Each method creates a new builder, so no query text carries over
        /// between calls.
        /// </summary>
        StringBuilder SQLData;
        IFINIQDBAccess oConn = null;
        public DataTable DB_GetProductDetails(string MinDate, string MaxDate, string Mode)
        {
            try
            {

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);//Use Accessor

                SQLData = new StringBuilder();
                
                // All three values are sent as strings, so the dates reach the stored procedure as
                // text in whatever format the caller used.
                IDbDataParameter[] oParameters = new IDbDataParameter[3];
                oParameters[0] = oConn.GetINParameter("@MinDate", MinDate.ToString(), DbType.String);
                oParameters[1] = oConn.GetINParameter("@MaxDate", MaxDate.ToString(), DbType.String);
                oParameters[2] = oConn.GetINParameter("@Mode", Mode.ToString(), DbType.String);

                return oConn.GetDataTableFromStProc("USP_Get_RULFIX_Product_Details", oParameters);
                
            }
            catch (Exception _Exception)
            {
                oConn.RollBackTransaction(true);
                throw _Exception;
            }
        }

        public DataTable DB_GetScheduleDetails(long NoteMasterID, string RuleDate)
        {
            try
            {

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);//Use Accessor

                SQLData = new StringBuilder();

                IDbDataParameter[] oParameters = new IDbDataParameter[2];
                
                SQLData.AppendLine("SELECT RS.RS_Schedule_Date, RS.RS_Schedule_PreDate ");
                // The database name is joined into the SQL text because a parameter cannot name an
                // object. The filters keep only rows where the rule is active and DEAL-level, the
                // schedule status is not 'P', and the schedule pre-date is on or before @RuleDate.
                SQLData.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Schedule RS WITH(NOLOCK) ");
                SQLData.AppendLine("INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master RM WITH(NOLOCK) ON RS.RS_RM_Id = RM.RM_Id ");
                SQLData.AppendLine("WHERE RM.RM_Note_Master_ID = @NoteMasterID ");
                SQLData.AppendLine("AND RM.RM_Active_YN = 'Y' ");
                SQLData.AppendLine("AND RS.RS_Status <> 'P' ");
                SQLData.AppendLine("AND RM.RM_Rule_Level = 'DEAL' ");
                SQLData.AppendLine("AND RS.RS_Schedule_PreDate <= @RuleDate ");
                // The numeric ID is sent as a string, so the database does the conversion.
                oParameters[0] = oConn.GetINParameter("@NoteMasterID", NoteMasterID.ToString(), DbType.String);
                oParameters[1] = oConn.GetINParameter("@RuleDate", RuleDate.ToString(), DbType.String);

                return oConn.GetDataTable(SQLData.ToString(), oParameters);
            }
            catch (Exception _Exception)
            {
                oConn.RollBackTransaction(true);
                throw _Exception;
            }
        }

        public long DB_Get_Entity_ID(string UserID)
        {
            IDbDataParameter[] oParameters = new IDbDataParameter[1];
            SQLData = new StringBuilder();
            try
            {
                // On a new instance this fetches an accessor. After an earlier call it reuses the
                // accessor that call stored in the field.
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);//Use Accessor
                }

                SQLData = new StringBuilder();
                SQLData.AppendLine("SELECT Login_Entity_Id FROM " + PELRORIO_DBN.Instance().CommonDBName + "..LOGIN WITH(NOLOCK) ");
                SQLData.AppendLine("WHERE L_Id = @UserID");
                oParameters[0] = oConn.GetINParameter("@UserID", UserID.ToString(), DbType.String);
                return oConn.ExecuteIntegerScalar(SQLData.ToString(), oParameters);
            }
            catch (Exception _Exception)
            {
                // The rollback is requested before the exception goes back to the service layer,
                // which wraps it.
                oConn.RollBackTransaction(true);
                throw _Exception;
            }
        }

    }
}
