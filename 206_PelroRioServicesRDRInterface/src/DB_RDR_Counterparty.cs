using PelroRio.DataContracts.RDRInterface;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.ExtendedMethods;
using System.Data;
using System.Text;
using System.Data.Common;
using System.Linq;
#if MISSING_IN_CODE // the UCP control service's client (src/V47) is out of the build: its contract is not in the code
using PelroRio.Services.RDRInterface.V47.Common;
#endif

namespace PelroRio.Services.RDRInterface
{
    public class DB_RDR_Counterparty
    {
        List<IDbDataParameter> ParamList;
        IFINIQDBAccess oConn;

#if MISSING_IN_CODE
        private UCPControlServiceProvider uCPControlService;
        public UCPControlServiceProvider ServiceProvider
        {
            get
            {
                if (uCPControlService == null)
                {
                    uCPControlService = new UCPControlServiceProvider();
                }

                return uCPControlService;
            }
        }
#endif

        /// <summary>
        /// Sends all records in one table-valued parameter; any failure is logged and rethrown, so
        /// a false return only comes from the procedure result.
        /// </summary>
        internal bool SaveCounterpartyData(List<CPTYDataImportRecord> records, InterfaceLogger oLogger)
        {
            strSQL = new System.Text.StringBuilder();
            System.Data.DataSet dsLookUp = new System.Data.DataSet();
            DataTable tableCPTYData = new DataTable();

            bool returnStatus = false;

            try
            {
                tableCPTYData = new DataTable();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                ParamList = new List<System.Data.IDbDataParameter>();

                // The column order of the table comes from the extension and must match the table
                // type the procedure expects.
                tableCPTYData = records.ToDataTable();
                
                ParamList.Add(new SqlParameter("@udt_RDRCounterpartySetup", tableCPTYData));

                returnStatus = oConn.ExecuteStoredProc("USP_SaveRDRCounterpartySetup", ParamList.ToArray());
            }
            catch (Exception ex)
            {
                returnStatus = false;
                if (oLogger != null)
                {
                    oLogger.LogErrorMessage(string.Format("RDR Counterparty :: Error occurred in SaveCounterpartyData. Error message: {0}",
                       ex.Message));
                }
                // throw ex resets the stack trace to this line.
                throw ex;
            }
            finally
            {
                // Clearing the shared fields means this instance keeps no open connection between
                // calls.
                strSQL = null;
                oConn = null;
            }

            return returnStatus;
        }

        private StringBuilder strSQL = new StringBuilder();

    }
}
