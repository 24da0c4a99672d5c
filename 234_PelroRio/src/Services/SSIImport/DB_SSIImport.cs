/*
 * Reads a window label for today's interface exports from the common database.
 */
using System.Data;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.DataContracts.DC_SSIImport;

namespace PelroRio.Services.SSIImport
{
    public class DB_SSIImport
    {
        private IFINIQDBAccess oCon = null;

        private Logger oLogger = null;

        public DB_SSIImport()
        {

        }
        public DB_SSIImport(Logger oLogger1)
        {
            oLogger = oLogger1;
        }
        /// <summary>
        /// Builds the label in SQL as "W" plus the count of non-null h_window values whose
        /// exported_at falls on the database server's current date. Two such rows today give "W2"
        /// and none give "W0". The outer select returns one row even when nothing was exported, so
        /// Rows[0][0] exists.
        /// </summary>
        public string H_Window()
        {
            oCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            DataTable dt = new DataTable();
            string strSql = "select 'W'+ (select convert(nvarchar(20),count(h_window)) from Limit_Interface_File_Monitor where convert(date,exported_at)=convert(date,getdate()))";
            dt = oCon.GetDataTable(strSql);
            return (dt.Rows[0][0].ToString());
        }


    }
}
