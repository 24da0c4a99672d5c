/*
 * Declares an internal enum naming three business day conventions, without explicit numeric
 * values.
 */
using System.Data.SqlClient;
using System.Data.OleDb;
using System.ServiceModel;

namespace PelroRio.Services.Market.Core.Market
{
    #region "Classes"

   

    internal enum BusinessDayConvention
    {
        Following, ModifiedFollowing, Preceding
    }
    #endregion
}
