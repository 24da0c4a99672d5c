/*
 * Reads and updates configuration settings through stored procedures in the diagnostics database.
 * Each method asks the factory for a new accessor. It builds the procedure name from the
 * diagnostics database name, the dbo schema and the procedure, and binds any inputs as string
 * parameters. The two reads return the procedure's DataTable and rethrow failures as a plain
 * Exception with only the message. The update reports success as a boolean instead of throwing. No
 * state is kept between calls.
 */
using System;
using System.Data;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.MDICFGVW.DB_Provider
{
    internal class DB_MDICFGVW
    {


        /// <summary>
        /// Calls USP_DBGetConfigSystem with no parameters. The empty table created first is
        /// replaced by whatever table the accessor returns.
        /// </summary>
        internal System.Data.DataTable DB_Get_Config_System()
        {

            System.Data.DataTable O_DT_DBReturnedData = new System.Data.DataTable("functionReturnValue");

            try
            {

                IFINIQDBAccess IFINIQ_DB_Accessor_CFG = PELRORIO_DB_FACTORY.CreateFactory().PelroRioAlt_Accessor(DBN.DiagnosticsDBName);

                O_DT_DBReturnedData = IFINIQ_DB_Accessor_CFG.GetDataTableFromStProc(string.Concat(PELRORIO_DBN.Instance().DiagnosticsDBName, ".dbo.USP_DBGetConfigSystem"), null);

            }

            catch (Exception ex)
            {

                throw new Exception(ex.Message);

            }

            return O_DT_DBReturnedData;

        }

        internal System.Data.DataTable DB_Get_No_Of_Config_System(string I_Criteria)
        {

            const string CONS_PROC_NO_OF_REC = "USP_DBGetNoOfConfigSystem";

            DataTable O_DT_DBReturnedData = new DataTable("I_recECData");
            IFINIQDBAccess IFINIQ_DB_Accessor_CFG = null;
            IDbDataParameter[] Para_List = new IDbDataParameter[1];

            try
            {

                IFINIQ_DB_Accessor_CFG = PELRORIO_DB_FACTORY.CreateFactory().PelroRioAlt_Accessor(DBN.DiagnosticsDBName);
                // The criteria is trimmed before binding, so "  abc " is sent as "abc". A null
                // I_Criteria throws here, and the catch turns that into an Exception carrying the
                // same message.
                Para_List[0] = IFINIQ_DB_Accessor_CFG.GetINParameter("@I_Criteria", I_Criteria.ToString().Trim(), DbType.String);
                O_DT_DBReturnedData = IFINIQ_DB_Accessor_CFG.GetDataTableFromStProc(string.Concat(PELRORIO_DBN.Instance().DiagnosticsDBName, ".dbo." + CONS_PROC_NO_OF_REC), Para_List);

                return O_DT_DBReturnedData;

            }

            catch (Exception ex)
            {

                throw new Exception(ex.Message);

            }

            finally
            {

                IFINIQ_DB_Accessor_CFG = null;

            }

        }

        /// <summary>
        /// All four values are sent as strings, I_Updated_At included. Callers get true or false,
        /// with no error detail.
        /// </summary>
        internal bool DB_Update_Config_System(string I_Setting_Id, string I_Config_Value, string I_Updated_By, string I_Updated_At)
        {

            const string CONS_PROC_DBUpdateConfigSystem = "USP_DBUpdateConfigSystem";

            DataTable O_DT_DBReturnedData = new DataTable("functionReturnValue");
            IFINIQDBAccess IFINIQ_DB_Accessor = null;

            IDbDataParameter[] Para_List = new IDbDataParameter[4];

            try
            {

                IFINIQ_DB_Accessor = PELRORIO_DB_FACTORY.CreateFactory().PelroRioAlt_Accessor(DBN.DiagnosticsDBName);
                Para_List[0] = IFINIQ_DB_Accessor.GetINParameter("@Setting_Id", I_Setting_Id, System.Data.DbType.String);
                Para_List[1] = IFINIQ_DB_Accessor.GetINParameter("@Config_Value", I_Config_Value, System.Data.DbType.String);
                Para_List[2] = IFINIQ_DB_Accessor.GetINParameter("@Updated_By", I_Updated_By, System.Data.DbType.String);
                Para_List[3] = IFINIQ_DB_Accessor.GetINParameter("@Updated_At", I_Updated_At, System.Data.DbType.String);

                // The returned table is never inspected. The result is true whenever this call
                // completes without throwing, whatever comes back.
                O_DT_DBReturnedData = IFINIQ_DB_Accessor.GetDataTableFromStProc(string.Concat(PELRORIO_DBN.Instance().DiagnosticsDBName, ".dbo.", CONS_PROC_DBUpdateConfigSystem), Para_List);
                return true;
            }

            catch (Exception)
            {
                // Any failure, including one while the accessor is created or parameters are
                // bound, ends up here as false rather than an exception.
                return false;
            }
        }        

    }
}
