/*
 * Implements the service contract by creating a new DB_UCPExecuteFunction for each call and
 * turning its results into strings. Every failure is wrapped in PelroRioServiceException before it
 * reaches the caller.
 */
using System;
using System.Data;

using PelroRio.SVCLib.Core.Com;

using PelroRio.Services.UCPExecuteFunction;
using PelroRio.Services.DataContract;
using System.IO;
using System.Data.SqlTypes;

namespace PelroRio.Services.UCPExecuteFunction
{
    class UCPExecuteFunction : IUCPExecuteFunction
    {
        /// <summary>
        /// A returned DataTable is serialized with WriteXml into XML without schema, and a null
        /// table gives null. An empty table still produces XML here, unlike ExecuteStoredProc,
        /// whose data layer returns null when there are no rows.
        /// </summary>
        public string ExecuteFunction(string strFunctionName, string strDBName, string strFunctionOutputForm, string strParam)
        {
            string strvalue = string.Empty;
            try
            {
                DataTable datatable = new DataTable();
                DB_UCPExecuteFunction objUCP_DBClass = new DB_UCPExecuteFunction();
                datatable = objUCP_DBClass.DB_ExecuteFunction(strFunctionName, strDBName, strFunctionOutputForm, strParam);
                if (datatable != null)
                {
                    StringWriter sw = new StringWriter();
                    datatable.WriteXml(sw);
                    return sw.ToString();
                }
                return null;
            }
            catch (Exception ex)
            {

                throw new PelroRioServiceException(ex);
            }

        }

        /// <summary>
        /// Passes the single value through unchanged; the output form still decides whether the SQL
        /// uses the table-valued or the scalar shape.
        /// </summary>
        public string ExecuteFunctionScalar(string strFunctionName, string strDBName, string strFunctionOutputForm, string strParam)
        {
            try
            {
                DB_UCPExecuteFunction objUCP_DBClass = new DB_UCPExecuteFunction();
                string strValue = objUCP_DBClass.DB_ExecuteFunctionScalar(strFunctionName, strDBName, strFunctionOutputForm, strParam);

                return strValue;

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }

        /// <summary>
        /// Returns the data layer's XML as is, which is null when the procedure produced no rows or
        /// output values.
        /// </summary>
        public string ExecuteStoredProc(string sFunctionName, string sDBname, string sParameters)
        {
            string strvalue = string.Empty;
            try
            {
                DB_UCPExecuteFunction objUCP_DBClass = new DB_UCPExecuteFunction();
                strvalue = objUCP_DBClass.DB_ExecuteStoredProc(sFunctionName, sDBname, sParameters);
                if (strvalue != null)
                {
                    return strvalue;
                }
                return null;
            }
            catch (Exception ex)
            {

                throw new PelroRioServiceException(ex);
            }

        }

    }
}
