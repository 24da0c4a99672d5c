/*
 * Saves parsed codes by joining them into one comma-separated parameter and passing it to a stored
 * procedure in the common database, returning the procedure's success flag. Errors are logged when
 * a logger is given and are then rethrown to the caller.
 */
using PelroRio.DataContracts.TempBlacklist;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace PelroRio.Services.TempBlacklist
{
    public class DB_TempBlacklist
    {
        private List<IDbDataParameter> ParamList;
        private IFINIQDBAccess oConn;
        /// <summary>
        /// For the codes "A1" and " B2 " the parameter is A1,B2, and an empty list sends an empty
        /// string. The connection field is cleared in finally whether the call succeeds or throws.
        /// </summary>
        internal bool SaveTempBlacklistData(List<TempBlacklistImportRecord> records, InterfaceLogger oLogger)
        {
            string str;
            bool blnSaveStatus = false;
            try
            {
                oConn = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                ParamList = new List<IDbDataParameter>();

                str = string.Join(",", records.Select(x => x.MurexCode.ToString().Trim()));
                ParamList.Add(new SqlParameter("@murexCodes", str));
                blnSaveStatus = oConn.ExecuteStoredProc("USP_SaveTempBlacklistData", ParamList.ToArray());                

                return blnSaveStatus;
            }
            catch (Exception ex)
            {
                blnSaveStatus = false;
                if (oLogger != null)
                    oLogger.LogErrorMessage("Temp Blacklist :: Error occurred in SaveCounterpartyData. Error message: " + ex.Message);
                throw ex;
            }
            finally
            {
                oConn = null;
            }
        }
    }
}
