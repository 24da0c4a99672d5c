/*
 * Deletes rows from two tables: note deals for one note master id in the common database, and
 * simulated stock prices by id in the collateral database. Both methods assign and use the
 * instance fields I_dbConn and strSQL, so calls on one instance must not overlap. Each commits or
 * rolls back on the reported execution result and returns it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.WhatIfSimulator
{
    public partial class DB_WhatIiSimulator
    {


        internal bool DB_Delete_DraftNoteDeals(string NoteMasterId)
        {
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strSQL = new StringBuilder();

                IDbDataParameter[] paramArray = {
                    new SqlParameter("@NoteMasterId", NoteMasterId)
                };

                // The transaction opens before the delete so that res below can decide whether it
                // is committed or rolled back.
                I_dbConn.BeginTransaction(OnErrorAction.RollBack);

                strSQL.AppendLine("DELETE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_deals " + DB_Com_Methods.WRLC());
                // The IN list holds one parameter, so it matches only rows whose id equals
                // NoteMasterId.
                strSQL.AppendLine("WHERE Note_master_Id in (@NoteMasterId)");

                var res = I_dbConn.ExecuteSQL(strSQL.ToString(), paramArray);

                if (res)
                    I_dbConn.CommitTransaction(OnErrorAction.RollBack, true);
                else
                    I_dbConn.RollBackTransaction(true);

                return res;

            }
            catch (Exception ex)
            {
                // Rolls back before rethrowing so a failed delete leaves no open transaction; the
                // finally block then clears the shared fields.
                I_dbConn.RollBackTransaction(true);
                throw ex;
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }

        }

        internal Boolean DB_Delete(DCDelete[] price_details)
        {
            int i = 0; 
            bool ret = false;
            IDbDataParameter[] paramArray = new IDbDataParameter[1];
            strSQL = new StringBuilder();

            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CollateralDBName);

                strSQL = new StringBuilder();


                i = 0;

                for (; i <= price_details.Length - 1; i++)
                {
                    strSQL.AppendLine(" Delete from " + PELRORIO_DBN.Instance().CollateralDBName + "..Simulation_Stock_Price WITH(ROWLOCK)");
                    strSQL.AppendLine(" Where PS_ID =@ID");
                    paramArray[0] = I_dbConn.GetINParameter("@ID", price_details[i].ID.ToString(), System.Data.DbType.String);

                    // ret is overwritten on every pass, so only the last statement's result
                    // decides between commit and rollback.
                    if (I_dbConn.ExecuteSQL(strSQL.ToString(), paramArray))
                    {
                        ret = true;
                    }
                    else { ret = false; };
                }
                // With an empty price_details array the loop never runs, ret stays false, and the
                // method rolls back and returns false.
                if (ret == true)
                {
                    I_dbConn.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    I_dbConn.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

    }
}
