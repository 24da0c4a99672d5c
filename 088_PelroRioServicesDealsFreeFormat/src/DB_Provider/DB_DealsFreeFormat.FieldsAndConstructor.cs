/*
 * Holds the instance state shared by the DB_DealsFreeFormat partial class: a SQL text builder, a
 * database access handle, cached DataTables, deal and book-level strings, and a parameter object
 * for a Murex string. Every field starts out empty or newly created, and the constructor sets
 * nothing.
 */
using System.Data;
using System.Text;
using PelroRio.SVCLib.Core.DB;
using PelroRio.Services.DealsFreeFormat.DataContract;

namespace PelroRio.Services.DealsFreeFormat.DB_Provider
{
    public partial class DB_DealsFreeFormat
    {
        /// <summary>
        /// The one builder lives as long as the instance, so text appended to it stays there until
        /// it is cleared.
        /// </summary>
        StringBuilder SQL = new StringBuilder();
        /// <summary>
        /// Nothing assigns this handle on construction, so it stays null until it is set.
        /// </summary>
        IFINIQDBAccess oConn;
        string strEnableBarrierOption = string.Empty;
        DataTable dtAssetDef = new DataTable();
        DataTable dtCrossDef = new DataTable();
        string strDeal_Number = string.Empty;
        string strDeal_Reference_Number = string.Empty;
        string B2B_Product_Type = string.Empty;
        string strBookLevelCounterparty = string.Empty;
        string strBookLevelPortfolio = string.Empty;
        string strBookLevelB2BL1Counterparty = string.Empty;
        string strBookLevelB2BL2Counterparty = string.Empty;
        DataTable dtReturnDataAMD = new DataTable();
        DataTable dtReturnDataFFI = new DataTable();
        ParameterForMurexStringDataContract oParameterForMurexStringDataContract = new ParameterForMurexStringDataContract();
        private enum ProcessStatus
        {
            PS_Successful = 0,
            PS_Unsuccessful = 1
        }
        public DB_DealsFreeFormat()
        {

        }
    }
}
