/*
 * Declares an internal class with no members, so it carries no data and no behavior.
 */
using System.Data.OleDb;

namespace PelroRio.Services.MarketData.DB_Provider{
    class dtAssetGrpDeatils {
        
    }
}
