/*
 * Runs the UCP_Payoff_Simulation stored procedure against the common database for one note and
 * returns its result set as a DataTable.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.DB;
using System.Web;

namespace PelroRio.Services.DB_Provider.UCP_Tabs
{
    class DB_Payoff_Simulation
    {
        private StringBuilder StrSql = null;
        private IFINIQDBAccess objDBAccessor = null;

        public DataTable DB_Get_Simulation_Data(string I_strNoteMasterID)
        {
            try
            {
                StrSql = new StringBuilder();
                objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> Params = new List<IDbDataParameter>();
                Params.Add(objDBAccessor.GetINParameter("@NoteMasterID", I_strNoteMasterID, DbType.String));

                return objDBAccessor.GetDataTableFromStProc("UCP_Payoff_Simulation", Params.ToArray());
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                StrSql = null;
                objDBAccessor = null;
            }
        }



    }
}
