/*
 * Reads menu names and bitmaps from the common database's Static_Menu_Definition table, adding the
 * SELECT only after the accessor confirms that the table exists. Any failure reaches the caller as
 * a WCF FaultException.
 */
using System;
using System.Text;
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.DB;
using PelroRio.DataContracts.Static;
using System.Data;

namespace PelroRio.Services.DB_Provider.Static_Menu
{
    class Static_Menu
    {
        IFINIQDBAccess oConn = null;
        StringBuilder strSQL;
        internal DataTable DB_GetMenuItems()
        {
            strSQL = new StringBuilder();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                if (oConn.IsTableExists("Static_Menu_Definition"))
                {
                    strSQL.AppendLine("SELECT MenuName, Bitmap FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Static_Menu_Definition " + DB_Com_Methods.WNLC());
                }

                return this.oConn.GetDataTable(strSQL.ToString());
            }
            catch (Exception ex)
            {
                // GetBaseException walks to the innermost exception, so the fault message names
                // the root cause rather than any wrapping exception.
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }
    }
}
