/*
 * Builds and runs the DCI landing-page database reads: one parameterised pair query, two
 * stored-procedure calls and one holiday-currency query, each returning a DataTable. The accessor
 * and the SQL builder are instance fields shared by all four methods. Every method clears them in
 * its finally block, so each call opens its own accessor and no call reuses one left by an earlier
 * call. Failures are rethrown; the two inline-SQL methods wrap them with the base exception's
 * message.
 */
using System;
using System.Text;
using System.Data;
using System.Collections.Generic;

using PelroRio.SVCLib.Core.DB;

namespace DCILanding.DB_Provider
{
    class DB_DCILandingPage
    {
        /// <summary>
        /// Holds the query text for the current call only and is set to null once that call ends.
        /// </summary>
        StringBuilder SQL;

        /// <summary>
        /// Accessor for the current call. DB_GetPairDCI and DB_getDCIHolidayCcy open the definition
        /// database only when this is null, which it always is after any finished call. The two
        /// stored-procedure methods always replace it with a common-database accessor.
        /// </summary>
        private IFINIQDBAccess I_dbConn = null;



        /// <summary>
        /// Returns sorted, distinct FX pair codes that meet all of these: active, ordered as
        /// standard, marked tradable for the given entity and product, and present in the
        /// volatility smile table.
        /// </summary>
        public DataTable DB_GetPairDCI(string strEntityId, string strProductId)
        {
            try
            {
                List<IDbDataParameter> DBC_INET_Param_List = null;
                if (I_dbConn == null)
                    I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                SQL = new StringBuilder();

                DBC_INET_Param_List = new List<IDbDataParameter>();

                SQL.Append("SELECT DISTINCT CD.Code [Asset_Pair] FROM ");
                // Database names come from PELRORIO_DBN, so one query spans the definition, common
                // and rates databases through three-part names.
                SQL.Append(PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CD WITH (NOLOCK),");
                SQL.Append(PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef AD1 WITH (NOLOCK),");
                SQL.Append(PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef AD2 WITH (NOLOCK),");
                SQL.Append(PELRORIO_DBN.Instance().CommonDBName + "..System_Tradable_Pair STP WITH (NOLOCK),");
                SQL.Append(PELRORIO_DBN.Instance().RatesDBName + "..RatesVolatilitySmile RVS WITH (NOLOCK)");
                // Joins each pair to both of its asset definitions, its tradable-pair row and its
                // smile rows. A pair with several smile rows would repeat, and the DISTINCT
                // collapses those repeats.
                SQL.Append(" WHERE STP.STP_Asset_ID = CD.ID AND CD.Asset1 = AD1.Code AND CD.Asset2 = AD2.Code AND CD.Code = RVS.Pair AND STP.STP_Possible_Value = 1");
                // AssetOrder is trimmed and upper-cased before the comparison, so a stored value
                // of ' standard ' still matches.
                SQL.Append(" AND CD.TypeAsset = 'FX' AND CD.ActivationFlag = 1 AND LTRIM(RTRIM(UPPER(CD.AssetOrder))) = 'STANDARD' AND STP.STP_Entity_ID = @strEntityId");
                SQL.Append(" AND STP.ProductId = @strProductId");
                SQL.Append(" ORDER BY Asset_Pair ASC");

                // Entity and product are bound as parameters rather than pasted into the SQL text.
                DBC_INET_Param_List.Add(I_dbConn.GetINParameter("@strEntityId", strEntityId, DbType.String));
                DBC_INET_Param_List.Add(I_dbConn.GetINParameter("@strProductId", strProductId, DbType.String));

                return I_dbConn.GetDataTable(SQL.ToString(), DBC_INET_Param_List.ToArray());
            }
            catch (Exception ex)
            {
                // The message carries the innermost exception's text, and the caught exception is
                // kept as the inner one.
                throw new Exception("Error while DB_Get_Pair_Details : " + ex.GetBaseException().Message, ex);
            }
            finally
            {
                I_dbConn = null;
                SQL = null;
            }
        }
        public DataTable DB_getDCITopData(string DataFor, string StartDate, string EndDate)
        {

            List<IDbDataParameter> storedProcParams;
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
           
                storedProcParams = new List<IDbDataParameter>();

                // Each argument is trimmed, so a null argument fails here with a
                // NullReferenceException before the procedure runs.
                storedProcParams.Add(I_dbConn.GetINParameter("@DataFor", DataFor.Trim(), DbType.String));
                storedProcParams.Add(I_dbConn.GetINParameter("@StartDate", StartDate.Trim(), DbType.String));
                storedProcParams.Add(I_dbConn.GetINParameter("@EndDate", EndDate.Trim(), DbType.String));

                return I_dbConn.GetDataTableFromStProc("USP_Get_DCI_Landing_Page_Data", storedProcParams.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                I_dbConn = null;
                storedProcParams = null;
            }
      
        }

        public DataTable DB_getDCIHolidayDates(string Ccy, string Month, string Year)
        {

                List<IDbDataParameter> storedProcParams;
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
          
                storedProcParams = new List<IDbDataParameter>();

                storedProcParams.Add(I_dbConn.GetINParameter("@Ccy", Ccy.Trim(), DbType.String));
                storedProcParams.Add(I_dbConn.GetINParameter("@Month", Month.Trim(), DbType.String));
                storedProcParams.Add(I_dbConn.GetINParameter("@Year", Year.Trim(), DbType.String));
           
                return I_dbConn.GetDataTableFromStProc("USP_Get_Holiday_Dates", storedProcParams.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                I_dbConn = null;
                storedProcParams = null;
            }
       
        }

        internal DataTable DB_getDCIHolidayCcy()
        {
            try
            {
                if (I_dbConn == null)
                {
                    I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }
               

                SQL = new StringBuilder();
                // Reads the currency list straight from the holiday calendar with no parameters:
                // one row per distinct currency, sorted by currency.
                SQL.Append(" SELECT DISTINCT(HolidayCcy) FROM ");
                SQL.Append(PELRORIO_DBN.Instance().DefinitionDBName + "..holidaycalendar "+DB_Com_Methods.WNLC()+ " order by HolidayCcy ");
               
                
                return I_dbConn.GetDataTable(SQL.ToString());
                
            }
            catch (Exception ex)
            {
                throw new Exception("Error while DB_Get_Pair_Details : " + ex.GetBaseException().Message, ex);
            }
            finally
            {
                I_dbConn = null;
                SQL = null;
            }
        }

    }
}
