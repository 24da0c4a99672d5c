/*
 * Resolves an entity code to its Entity_ID with one parameterized query on Entity_master in the
 * common database. It returns the first row's ID as a string, or "-1" when the table is null or
 * has no rows. Errors are logged with the inner exception's detail and rethrown as a plain
 * Exception that holds only the message.
 */
using PelroRio.NDLib.Core.Com;
using System;
using System.Data;
using System.Text;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.APICallBack
{
    class DB_APICallBack
    {
        private Logger oLogger;
        private IFINIQDBAccess oConn;
        private StringBuilder SQL;

        public DB_APICallBack(Logger I_Logger)
        {
            this.oLogger = I_Logger;
        }

        public string DB_FetchEntityIDFromCode(string EntityCode)
        {
            try
            {
                SQL = new StringBuilder();
                DataTable result = null;

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                var parameter_array = new IDbDataParameter[1];

                parameter_array[0] = oConn.GetINParameter("@EntityCode", EntityCode, DbType.String);

                SQL.AppendLine(" SELECT Entity_ID FROM ")
                    .Append(PELRORIO_DBN.Instance().CommonDBName)
                    .AppendLine("..Entity_master WITH(NOLOCK) ")
                    .AppendLine(" WHERE Entity_Code = @EntityCode ");

                result = oConn.GetDataTable(SQL.ToString(), parameter_array);

                if (result != null)
                {
                    if (result.Rows.Count > 0)
                    {
                        return result.Rows[0]["Entity_ID"].ToString();
                    }
                    return "-1";
                }
                else
                {
                    return "-1";
                }
            }
            catch (Exception _Exc)
            {
                oLogger.LogErrorMessage("Error in function 'DB_FetchEntityIDFromCode' " + (_Exc.InnerException ?? _Exc).ToString());
                throw new Exception(_Exc.Message);
            }
            finally
            {
                // The accessor and SQL builder are fields, but they are rebuilt on each call and
                // cleared here, so no state carries between lookups.
                oConn = null;
                SQL = null;
            }
        }
    }
}
