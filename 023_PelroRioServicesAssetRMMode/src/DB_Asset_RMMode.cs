/*
 * Runs the stored procedures and scalar SQL functions behind the RM service operations, against
 * the database named by DBN.DefinitionDBName. Each method first gets an accessor from
 * PELRORIO_DB_FACTORY and stores it in the I_dbConn field. It then binds its arguments as
 * SqlParameter values and returns either a DataTable or a single string. Because the accessor and
 * the SQL builder live in instance fields, Asset_RMMode creates a fresh instance for each
 * operation. Exceptions are rethrown, and the caller does the wrapping.
 */
using PelroRio.SVCLib.Core.DB;
using System.Text;
using System;
using System.Data;
using System.Data.SqlClient;

namespace PelroRio.Services.Asset_RMMode
{
    internal class DB_Asset_RMMode
    {
        #region Public Members
        /// <summary>
        /// Holds the text of the scalar-function queries; only the two string-returning methods set
        /// it.
        /// </summary>
        StringBuilder strSQL;
        /// <summary>
        /// Every method assigns this before using it, so a value left over from an earlier call is
        /// never read.
        /// </summary>
        IFINIQDBAccess I_dbConn;
        #endregion

        internal DataTable DB_GetAssetPriceData(string LoginID, string AssetCode, string AssetName, string AssetType)
        {
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                IDbDataParameter[] parameter = new IDbDataParameter[]
                  {
                    new SqlParameter("@LoginID", LoginID),
                    new SqlParameter("@Code",AssetCode),
                      new SqlParameter("@name",AssetName),
                         new SqlParameter("@AssetType",AssetType)
                  };

                // The table the accessor returns goes straight back to the service without any
                // reshaping.
                return I_dbConn.GetDataTableFromStProc("USP_Get_Security_Price_Data_RM", parameter);

            }
           
            catch (Exception ex)
            {
                throw (ex);
            }
            finally
            {
                I_dbConn = null;


            }
        }
        /// <summary>
        /// The dates arrive as text, and SqlParameter infers NVarChar from a string value, so any
        /// conversion to a date type is left to the database.
        /// </summary>
        internal DataTable DB_GetPriceHistoryData(string StockCode, string FromDate,string ToDate, string TimePeriod)
        {
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                IDbDataParameter[] parameter = new IDbDataParameter[]
                    {
                    new SqlParameter("@StockCode", StockCode),
                    new SqlParameter("@FromDate", FromDate),
                    new SqlParameter("@ToDate", ToDate),
                    new SqlParameter("@TimePeriod", TimePeriod),

                    };

                return I_dbConn.GetDataTableFromStProc("Get_PriceHistoryData", parameter);

            }
            catch (Exception ex)
            {
                throw (ex);
            }
            finally
            {
                I_dbConn = null;


            }
        }
        /// <summary>
        /// Id and custId are bound as given, but sharename and RM go through ToString, so a null in
        /// either throws NullReferenceException before the database is reached.
        /// </summary>
        internal DataTable DB_GetCustomerHoldingsData(string Id,string custId, string sharename, string RM)
        {
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                IDbDataParameter[] parameter = new IDbDataParameter[]
                    {
                         new SqlParameter("@Id", Id),
                          new SqlParameter("@custId", custId),
                    new SqlParameter("@sharename", sharename.ToString()),
                         new SqlParameter("@RM", RM.ToString())
                    };

                return I_dbConn.GetDataTableFromStProc("USP_Get_SecurityHolding_Details_By_Asset_RM", parameter);

            }
            catch (Exception ex)
            {
                throw (ex);
            }
            finally
            {
                I_dbConn = null;


            }
        }
        /// <summary>
        /// Selects the scalar function Get_objectName_RM with no arguments and returns its value as
        /// a string.
        /// </summary>
        internal string DB_Get_objectName_RM()
        {
            
            try
            {              
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                strSQL = new StringBuilder();
                strSQL.AppendLine("select [dbo].[Get_objectName_RM] () ");
           
                return I_dbConn.ExecuteStringScalar(strSQL.ToString(), "");

            }
            catch (Exception ex)
            {
                throw (ex);
            }
            finally
            {
                I_dbConn = null;
            }
        }

        #region public method

        public DataTable DB_AllExchanges(string RM)
        {
            
           

            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                IDbDataParameter[] parameter = new IDbDataParameter[]
                 {
                   new SqlParameter("@RM",RM)

                 };
              
                return I_dbConn.GetDataTableFromStProc("USP_ExpandAll_Exchanges_RM", parameter);

            }
            catch (Exception ex)
            {
                throw (ex);
            }
            
        }
        public DataTable DB_GetExchange(string RM)
        {
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                IDbDataParameter[] parameter = new IDbDataParameter[]
                 {
                   new SqlParameter("@RM",RM)
                 };

                return I_dbConn.GetDataTableFromStProc("Get_exchange_list_RM", parameter);
            }
            catch (Exception ex)
            {
                throw (ex);
            }

        }
        #endregion
        /// <summary>
        /// Passes null where the other methods pass a parameter array, so this code supplies no
        /// inputs to Get_pricegraphData.
        /// </summary>
        public DataTable DB_GetpricegraphData()
        {
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);


                return I_dbConn.GetDataTableFromStProc("Get_pricegraphdata",null);

            }
            catch (Exception ex)
            {
                throw (ex);
            }

        }
        internal string DB_Get_ExchangeCcy_RM(string security)
        {

            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                IDbDataParameter[] parameter = new IDbDataParameter[]
                {
                    new SqlParameter("@security", security)
                };
                strSQL = new StringBuilder();
                strSQL.AppendLine("select [dbo].[Get_ExchangeCcy_RM] (@security) ");

                return I_dbConn.ExecuteStringScalar(strSQL.ToString(), parameter, "");

            }
            catch (Exception ex)
            {
                throw (ex);
            }
            finally
            {
                I_dbConn = null;
            }
        }
        /// <summary>
        /// Runs USP_Get_SecurityHolding_Profit__RM with no parameters and returns its raw table.
        /// </summary>
        public DataTable DB_Getshareholderprofit()
        {
           

            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);


                return I_dbConn.GetDataTableFromStProc("USP_Get_SecurityHolding_Profit__RM", null);

            }
            catch (Exception ex)
            {
                throw (ex);
            }

        }
        /// <summary>
        /// Runs USP_Get_SecurityHolding_loss__RM with no parameters and returns its raw table.
        /// </summary>
        public DataTable DB_Getshareholderloss()
        {


            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);


                return I_dbConn.GetDataTableFromStProc("USP_Get_SecurityHolding_loss__RM", null);

            }
            catch (Exception ex)
            {
                throw (ex);
            }

        }

        public DataTable DB_GetRMName(string User,string entityID)
        {
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                IDbDataParameter[] parameter = new IDbDataParameter[]
                 {
                   new SqlParameter("@I_UserID",User),
                   new SqlParameter("@I_EntityID",entityID)
                 };

                return I_dbConn.GetDataTableFromStProc("Get_RMForUser", parameter);
            }
            catch (Exception ex)
            {
                throw (ex);
            }

        }

    }
}
