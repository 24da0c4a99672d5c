/*
 * Holds the fields shared by the partial class's query methods: the database accessor oConn,
 * reassigned on every query, and StringBuilders used to assemble SQL text.
 */
using System.ServiceModel;
using System.Text;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;


namespace PelroRio.Services.DB_Provider.DB_PelroRio_Mapping
{
    public partial class DB_PelroRio_Mapping
    {
        private IFINIQDBAccess oConn;
        private StringBuilder strSQL;
        private StringBuilder strSQLMap;
        private StringBuilder strSQLMap0;
        private StringBuilder strSQLMap1;
        private StringBuilder strSQLMap2;

        private StringBuilder strSQl_Level0;
        private StringBuilder strSQl_Level1;
        private StringBuilder strSQl_Level2;
    }
}
