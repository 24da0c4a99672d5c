/*
 * Reads the field-to-tab mapping rows for one template from UCP_Field_Tab_Mapping in the common
 * database. Errors come back to the caller as a FaultException.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.ServiceModel;
using PelroRio.SVCLib.Core.DB;

using PelroRio.Services.UCPSetUp.DataContract;

namespace PelroRio.Services.UCPSetUp.DB_Provider
{
    class DB_FieldTabMapping
    {
        private StringBuilder SQL;
        private IFINIQDBAccess oConn;

        /// <summary>
        /// Used to Get the fieldvstab Fields from the database
        /// </summary>
        /// <returns>Datatable</returns>
        internal DataTable DB_Get_fieldVsTab_Fields(string strTemplateID)
        {
            DataTable oResult = new DataTable();
            IDbDataParameter[] parms = new IDbDataParameter[1];
            try
            {


                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor();
                SQL = new StringBuilder();
                // SELECT * returns every column, so the shape of the result follows the table
                // definition.
                SQL.AppendLine(" SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Field_Tab_Mapping WITH (NOLOCK) ");
                SQL.AppendLine("where UFTM_Template_Id = @UFTMTemplateId");
                // A null strTemplateID throws NullReferenceException here, inside try, so it
                // becomes a FaultException.
                parms[0] = oConn.GetINParameter("@UFTMTemplateId", strTemplateID.ToString(), System.Data.DbType.String);
                // The query runs on a second accessor from the factory; oConn only builds the
                // parameter.
                oResult = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor().GetDataTable(SQL.ToString(), parms);
            }
            catch (Exception ex)
            {
                // Only the message of the innermost exception is passed on in the FaultException.
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally { SQL.Clear(); }
            return oResult;
        }

    }
}
