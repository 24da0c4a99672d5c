/*
 * Reads publish lookup lists from the Common_Data table of the common database and returns them as
 * DataTables. GetInstance hands out a new object on every call. Each object creates its database
 * accessor on the first Fill call and reuses it for later calls on that same object. Maturities
 * come back unsorted, while strikes come back sorted as integers.
 */
using System;
using System.Data;
using System.Text;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.MarketServices.DB
{
    [Serializable]
    internal class DB_OnlinePublish
    {
        /// <summary>
        /// Accessor created lazily by whichever Fill method runs first, then kept for the object's
        /// lifetime.
        /// </summary>
        private IFINIQDBAccess oConn;
        private static DB_OnlinePublish _Instance;

        /// <summary>
        /// Each call overwrites _Instance with a fresh object, so callers do not share an accessor.
        /// </summary>
        internal static DB_OnlinePublish GetInstance()
        {
            try
            {
                _Instance = new DB_OnlinePublish();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return _Instance;
        }
        public DataTable FillMaturityMaster()
        {
            var strSQL = new StringBuilder();
            try
            {
                var objResult = new DataTable("MaturityMaster");

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                strSQL = new StringBuilder();

                // No ORDER BY here, so row order is whatever the server returns. with(nolock)
                // reads without shared locks, so uncommitted rows can appear.
                strSQL.Append(" SELECT Data_Value AS Maturity FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data with(nolock) Where Data_Type = 'Publish_Maturity'");
                objResult = oConn.GetDataTable(strSQL.ToString());
                int RowCount = objResult.Rows.Count;
                return objResult;
            }

            catch (Exception ex)
            {
                // Any failure, including creating the accessor, is rethrown with the original
                // exception kept as the inner exception.
                throw new Exception("Error occurred at FillMaturityMaster :" + ex.Message, ex);
            }
        }

        public DataTable FillStrikeMaster()
        {
            var strSQL = new StringBuilder();
            try
            {
                var objResult = new DataTable("MaturityMaster");

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                strSQL = new StringBuilder();

                // Converting to INT makes 90, 100, 110 sort numerically instead of as text, where
                // "100" would precede "90". A Data_Value that is not an integer makes the query
                // throw.
                strSQL.Append(" SELECT Data_Value AS Strike FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data with(nolock) Where Data_Type = 'Publish_Strike' ORDER BY CONVERT(INT, Data_Value)");
                objResult = oConn.GetDataTable(strSQL.ToString());
                int RowCount = objResult.Rows.Count;
                return objResult;
            }

            catch (Exception ex)
            {
                throw new Exception("Error occurred at FillMaturityMaster :" + ex.Message, ex);
            }
        }
    }
}
