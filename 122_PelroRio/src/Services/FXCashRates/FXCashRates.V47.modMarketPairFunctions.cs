/*
 * Looks up one row of reference data by code from the definition database: a currency pair from
 * CrossDef, or a currency from AssetDef. Each method gets an accessor from the DB factory, builds
 * the SQL with the database name from PELRORIO_DBN, binds the code as a string parameter, and maps
 * the first returned row to PairInfo or CCyInfo. When no row comes back, it throws an exception
 * whose message is the text, a semicolon, and then the PAIR_DETAILS_NOT_FOUND code name.
 */
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;
using System.Linq;
using System.Text;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.DataContracts.FXCashRates;
using PelroRio.DataContracts.FXCash;

namespace PelroRio.Services.FXCashRates
{
    internal static class MarketPairFunctions
    {
        /// <summary>
        /// If several CrossDef rows share the code, only the first row the database returns is
        /// used. Example: an unknown pair XXXYYY throws with the message Pair details not found for
        /// XXXYYY;PAIR_DETAILS_NOT_FOUND.
        /// </summary>
        internal static PairInfo GetCurrencyPairDetails(string Pair)
        {
            StringBuilder sSQL = null;
            IFINIQDBAccess objDBAccess = null;
            IDbDataParameter[] Parameters = null;
            DataTable dtPairInfo= null;

            try
            {
                objDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                sSQL = new StringBuilder();

                sSQL.AppendLine("SELECT Id PairID, Code PairCode, LongName, DecimalRate RateDecimalPlaces, PointShift, AssetCross AssetCrossFlag, AssetOrder, ");
                sSQL.AppendLine("ExoticTradableYN, MinExoticPointsAllowed, MaxExoticPointsAllowed, QuoteType,TypeMarket,TypeAsset, ");
                sSQL.AppendLine("Left_USD_Pair, Right_USD_Pair, Bid_Calculation_Method, Ask_Calculation_Method, FX_Spot_Factor SpotFactor, ActivationFlag,");
                sSQL.AppendLine("Asset1,Asset2,YearBasisShortTerm,YearBasisLongTerm,FX_Swap_DecimalRate ");
                // Only the database name is concatenated into the text; the pair code goes in
                // through @Pair, so the caller's value is not part of the SQL string.
                sSQL.AppendLine("FROM " + PELRORIO_DBN.Instance().DefinitionDBName + ".." + "CrossDef " + DB_Com_Methods.WNLC());
                sSQL.AppendLine("WHERE Code = @Pair ");


                Parameters = new IDbDataParameter[]
                { objDBAccess.GetINParameter("@Pair", Pair, System.Data.DbType.String) };

                // A null table and an empty table are treated alike, and both lead to the
                // not-found exception below.
                dtPairInfo = objDBAccess.GetDataTable(sSQL.ToString(), Parameters);

                if (dtPairInfo != null && dtPairInfo.Rows.Count > 0)
                {
                    return dtPairInfo.ToList<PairInfo>()[0];
                }

                throw new Exception("Pair details not found for " + Pair + ";" +
                    PelroRioResponseCode.PAIR_DETAILS_NOT_FOUND.ToString());
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                objDBAccess = null;
                sSQL = null; 
                Parameters = null;
                dtPairInfo = null;
            }
        }

        internal static CCyInfo GetCurrencyDetails(string Currency)
        {
            StringBuilder sSQL = null;
            IFINIQDBAccess objDBAccess = null;
            IDbDataParameter[] Parameters = null;
            DataTable dtCcyInfo = null;

            try
            {
                objDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                sSQL = new StringBuilder();
                // Only YearBasisShortTerm is selected, which is the single property CCyInfo has.
                sSQL.AppendLine("select YearBasisShortTerm from " + PELRORIO_DBN.Instance().DefinitionDBName + ".." + "AssetDef" + DB_Com_Methods.WNLC());
                sSQL.AppendLine("WHERE Code = @Currency ");


                Parameters = new IDbDataParameter[]
                { objDBAccess.GetINParameter("@Currency", Currency, System.Data.DbType.String) };

                dtCcyInfo = objDBAccess.GetDataTable(sSQL.ToString(), Parameters);

                if (dtCcyInfo != null && dtCcyInfo.Rows.Count > 0)
                {
                    return dtCcyInfo.ToList<CCyInfo>()[0];
                }

                // A missing currency reports PAIR_DETAILS_NOT_FOUND, the same code used for a
                // missing pair.
                throw new Exception("Currency details in Assetdef not found for " + Currency + ";" +
                    PelroRioResponseCode.PAIR_DETAILS_NOT_FOUND.ToString());
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                objDBAccess = null;
                sSQL = null;
                Parameters = null;
                dtCcyInfo = null;
            }
        }
    }
}
