/*
 * Runs the stored procedure USP_MF_GetMutualFunds in the common database and returns its full
 * result set as a DataTable, which MutualFundService then maps into fund records.
 */
using System;

using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core;
using PelroRio.Services.MutualFundService.DataContract;
using System.Data;

namespace PelroRio.Services.MutualFundService.DBProvider
{
    public class DB_MutualFunds
    {
        /// <summary>
        /// DB_GetMutualFundsDetails
        /// </summary>
        /// <returns></returns>
        public DataTable DB_GetMutualFundsDetails()
        {
            IFinIQDBFactory br = PELRORIO_DB_FACTORY.CreateFactory();
            IFINIQDBAccess accessor;

            try
            {
                #region SP Execution

                // The {0} placeholder takes the database name, so a name such as Common yields
                // Common..[USP_MF_GetMutualFunds], using the default schema.
                string storedProcedure = @"{0}..[USP_MF_GetMutualFunds]";

                storedProcedure = string.Format(storedProcedure,
                    PELRORIO_DBN.Instance().CommonDBName);

                accessor = br.GetAccessor(DBN.CommonDBName);

                // The procedure is run with no parameters (null).
                return accessor.GetDataTableFromStProc(storedProcedure, null);

                #endregion
            }
            catch (Exception exObj)
            {
                // Any failure from the factory, accessor or query goes back to the caller.
                throw exObj;
            }
            finally
            {

            }
        }
    }
}
