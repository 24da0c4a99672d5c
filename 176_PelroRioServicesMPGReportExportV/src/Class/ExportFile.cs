/*
 * Builds a DB_Functions that shares the given logger and keeps both in fields; it declares no
 * other members.
 */
using PelroRio.SVCLib.Core.Util;
using PelroRio.SVCLib.Core;
using PelroRio.NDLib.Core.Com;




namespace PelroRio.Services.MPGReportExport.V47.Class
{
    public class ExportFile 
    {
        private DB_Functions objDB;
        private Logger oLogger;
        public ExportFile(Logger oLogger1)
        {
            oLogger = oLogger1;
            objDB = new DB_Functions(oLogger1);
        }
     
    }
}
