/*
 * Reads currency, currency-pair and tradable-pair reference data from the common and definition
 * databases, returning each result as a DataTable or a Y/N flag, and also formats an
 * underlying-text string from a request object. Each query method gets its own database accessor
 * from the factory, binds its inputs as parameters, and runs either a stored procedure or a built
 * SQL text. Several methods first load a per-entity, per-mode, per-product configuration and pass
 * selected settings to the stored procedure as single-letter Y/N values. Every method clears the
 * shared accessor and SQL builder fields in its finally block. Every method turns a failure into a
 * logged message plus a new plain exception.
 */
#region Using Directives
using System;
using System.Data;
using System.Text;
using System.ServiceModel;
using System.ServiceModel.Web;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Util;
#endregion

namespace PelroRio.Service.FXCommonFunction.DBClass
{
    #region PelroRio_DB_AssetInfo
    /// <summary>
    /// Query helper for asset and currency data; instance fields are reassigned on every call, so
    /// they only ever hold the state of the most recent call.
    /// </summary>
    internal class PelroRio_DB_AssetInfo
    {
        /// <summary>
        /// Accessor for the current call; set at the start of each query method and set to null in
        /// its finally block.
        /// </summary>
        IFINIQDBAccess oConn;

        /// <summary>
        /// Configuration loaded from the entity, mode and product of the latest call that needs
        /// settings; it is never cleared.
        /// </summary>
        PelroRio_Config oConfig;
        Logger oLogger;

        /// <summary>
        /// Builder for inline SQL text, used only by the methods that query tables directly; set to
        /// null after every call.
        /// </summary>
        StringBuilder SQL;
        /// <summary>
        /// The logger is the only dependency supplied from outside; every error path writes to it
        /// before rethrowing.
        /// </summary>
        public PelroRio_DB_AssetInfo(Logger oLogger1)
        {
            oLogger = oLogger1;
        }
        /// <summary>
        /// Reduces a configuration text to its first character in upper case, so "yes" gives "Y"
        /// and "n" gives "N"; an empty text gives defaultval instead.
        /// </summary>
        private string GetYNConfigValue(string val, string defaultval)
        {
            try
            {
                if (val != "")
                {
                    return val.Substring(0, 1).ToUpper();
                }
                return defaultval;
            }
            catch (Exception ex)
            {
                // Logs the inner exception when one exists, otherwise the exception itself.
                oLogger.LogErrorMessage("Error in function 'GetYNConfigValue' " + (ex.InnerException ?? ex).ToString());
                // The rethrown exception carries only the message, so callers lose the original
                // type and stack trace; the full detail exists only in the log.
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Runs USP_Get_Currency_Details for one currency code. It passes the entity currency basis
        /// setting as a Y/N flag that defaults to "N". ProductCode is not sent to the procedure.
        /// </summary>
        public DataTable DB_Get_Currency_Details(int iEntityID, int iProductId, string ProductCode, string Mode, string Ccy)
        {
            IDbDataParameter[] InParams = new IDbDataParameter[5];
            try
            {
                // The configuration must load before the parameters are built, because parameter 3
                // reads a setting from it.
                oConfig = new PelroRio_Config(iEntityID, Mode, iProductId);
                DataTable dt = new DataTable("dtCurrencyInfo");
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Entity and product ids are sent as strings, not as integers.
                InParams[0] = oConn.GetINParameter("@EntityId", iEntityID.ToString(), DbType.String);
                InParams[1] = oConn.GetINParameter("@ProductId", iProductId.ToString(), DbType.String);
                InParams[2] = oConn.GetINParameter("@Mode", Mode, DbType.String);
                InParams[3] = oConn.GetINParameter("@UseEntityCcyBasisInCalcutions", GetYNConfigValue(oConfig.UseEntityCcyBasisInCalcutions, "N"), DbType.String);
                InParams[4] = oConn.GetINParameter("@Ccy", Ccy, DbType.String);
                // Fills the table passed by reference; the table keeps its name "dtCurrencyInfo"
                // for callers that look it up by name.
                oConn.FillDataTableFromStProc(ref dt, "USP_Get_Currency_Details", InParams);
                return dt;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_Currency_Details' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Runs USP_Get_Pair_Details for one currency pair. It loads the configuration but sends
        /// none of its settings to the procedure.
        /// </summary>
        public DataTable DB_Get_CurrencyPair_Details(int iEntityID, int iProductId, string ProductCode, string Mode, string CcyPair)
        {
            IDbDataParameter[] InParams = new IDbDataParameter[4];
            try
            {
                oConfig = new PelroRio_Config(iEntityID, Mode, iProductId);

                DataTable dt = new DataTable("dtCcyPairInfo");
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                InParams[0] = oConn.GetINParameter("@EntityId", iEntityID.ToString(), DbType.String);
                InParams[1] = oConn.GetINParameter("@ProductId", iProductId.ToString(), DbType.String);
                InParams[2] = oConn.GetINParameter("@Mode", Mode, DbType.String);
                InParams[3] = oConn.GetINParameter("@CcyPair", CcyPair, DbType.String);
                oConn.FillDataTableFromStProc(ref dt, "USP_Get_Pair_Details", InParams);
                return dt;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_CurrencyPair_Details' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Runs USP_Get_Tradable_Pair with seven caller filters and five configuration settings,
        /// twelve parameters in all. Each setting is reduced to its first letter, with "N" used
        /// when the setting is empty.
        /// </summary>
        public DataTable DB_Get_Tradable_Pair_Details(int iEntityID, int iProductId, string ProductCode, string Mode, string sAssetIdentifier, string FetchOnlyStandardPairs, string selectedDepoCcy, string selectedAlternatCcy)
        {
            // The array size must match the number of parameters filled below. Adding a parameter
            // without resizing the array throws an index error, which the catch then logs and
            // rethrows.
            IDbDataParameter[] InParams = new IDbDataParameter[12];
            try
            {
                oConfig = new PelroRio_Config(iEntityID, Mode, iProductId);

                DataTable dt = new DataTable("dtTradablePairInfo");
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                InParams[0] = oConn.GetINParameter("@EntityId", iEntityID.ToString(), DbType.String);
                InParams[1] = oConn.GetINParameter("@ProductId", iProductId.ToString(), DbType.String);
                InParams[2] = oConn.GetINParameter("@Mode", Mode, DbType.String);
                InParams[3] = oConn.GetINParameter("@sAssetIdentifier", sAssetIdentifier, DbType.String);
                InParams[4] = oConn.GetINParameter("@FetchOnlyStandardPairs", FetchOnlyStandardPairs, DbType.String);
                InParams[5] = oConn.GetINParameter("@selectedDepoCcy", selectedDepoCcy, DbType.String);
                InParams[6] = oConn.GetINParameter("@selectedAlternatCcy", selectedAlternatCcy, DbType.String);
                // Settings 7 to 11 each go through GetYNConfigValue, so a value such as "Yes"
                // reaches the procedure as "Y".
                InParams[7] = oConn.GetINParameter("@UseEntityCcyBasisInCalcutions", GetYNConfigValue(oConfig.UseEntityCcyBasisInCalcutions, "N"), DbType.String);
                InParams[8] = oConn.GetINParameter("@UsePairLevelDeltaHedgeSpotSpread", GetYNConfigValue(oConfig.UsePairLevelDeltaHedgeSpotSpread, "N"), DbType.String);
                InParams[9] = oConn.GetINParameter("@CaptureExternalOptionPositionSystemStaticField1", GetYNConfigValue(oConfig.CaptureExternalOptionPositionSystemStaticField1, "N"), DbType.String);
                InParams[10] = oConn.GetINParameter("@DCDDEN_IncludeNDFPairs", GetYNConfigValue(oConfig.DCDDEN_IncludeNDFPairs, "N"), DbType.String);
                InParams[11] = oConn.GetINParameter("@UseProductBasedSystemTradablePairs", GetYNConfigValue(oConfig.UseProductBasedSystemTradablePairs, "N"), DbType.String);
                oConn.FillDataTableFromStProc(ref dt, "USP_Get_Tradable_Pair", InParams);
                return dt;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_Tradable_Pair_Details' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns "Y" only when the metal query finds more than one row. With two distinct codes
        /// that each appear once in Assetdef, that means both are metals; one metal gives "N". If
        /// both arguments are the same code and it appears once, the result is also "N".
        /// </summary>
        public string IsCcyMetal(string Ccy1, string Ccy2)
        {
            IDbDataParameter[] InParams = new IDbDataParameter[2];
            DataTable dt = new DataTable("dt");
            try
            {
                // Each of the two codes is bound as its own parameter, @Code1 and @Code2.
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Unlike CcyRoundingDecimal, the table name is not prefixed with a database name,
                // so the table resolves in the accessor's own database.
                SQL.AppendLine(" Select Misc1,CODE from Assetdef (NOLOCK)");
                SQL.AppendLine(" WHERE Misc1 = 'METAL' ");
                SQL.AppendLine(" AND Code in (@Code1, @Code2) ");

                InParams[0] = oConn.GetINParameter("@Code1", Ccy1, DbType.String);
                InParams[1] = oConn.GetINParameter("@Code2", Ccy2, DbType.String);
                dt = oConn.GetDataTable(SQL.ToString(), InParams);
                if (dt.Rows.Count > 1)
                {
                    return "Y";
                }
                else
                {
                    return "N";
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'IsCcyMetal' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns the DecimalAmount and DecimalRate columns for one asset code. An unknown code
        /// gives an empty table rather than an error.
        /// </summary>
        public DataTable CcyRoundingDecimal(string Ccy)
        {
            IDbDataParameter[] InParams = new IDbDataParameter[1];
            DataTable dt = new DataTable("dt");
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The database name is built into the SQL text, while the code is bound as a
                // parameter.
                SQL.AppendLine(" Select DecimalAmount, DecimalRate from  " + DBN.CommonDBName.ToString() + "..Assetdef (NOLOCK)");
                SQL.AppendLine(" WHERE Code in (@Code) ");

                InParams[0] = oConn.GetINParameter("@Code", Ccy, DbType.String);
                return oConn.GetDataTable(SQL.ToString(), InParams);

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'CcyRoundingDecimal' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        #region "Write_Deals_UnderlyingText"
        /// <summary>
        /// Builds one space-separated line of thirteen fields: call/put letter, pair, four rounding
        /// values, depo currency, depo rounding and bases, then the alternate currency with its
        /// rounding and bases.
        /// </summary>
        public string Write_Deals_UnderlyingText(DataContract.DC_UnderlyingText ObjReq)
        {
            try
            {
                // Rounding fields are padded to two characters: empty gives "00" and "4" gives
                // "04", while longer values pass through unchanged. Basis fields become "000" when
                // empty but are otherwise not padded. Example: CallPutFlag "Call", pair "EURUSD",
                // FXRateRounding "4" and an empty RoundingPointShift give a line that starts "C
                // EURUSD 04 00".
                return (ObjReq.CallPutFlag.Substring(0, 1).Trim() + " " + ObjReq.CurrencyPair.Trim() + " " + (ObjReq.FXRateRounding.Trim() == "" ? "00" : (ObjReq.FXRateRounding.ToString().Trim().Length == 1 ? "0" + ObjReq.FXRateRounding.Trim() : ObjReq.FXRateRounding.Trim())) + " " + (ObjReq.RoundingPointShift.Trim() == "" ? "00" : (ObjReq.RoundingPointShift.ToString().Trim().Length == 1 ? "0" + ObjReq.RoundingPointShift.Trim() : ObjReq.RoundingPointShift.Trim())) + " " + ObjReq.DepoCcy.Trim() + " " + (ObjReq.DepoInterestRateRounding.Trim() == "" ? "00" : (ObjReq.DepoInterestRateRounding.ToString().Trim().Length == 1 ? "0" + ObjReq.DepoInterestRateRounding.Trim() : ObjReq.DepoInterestRateRounding.Trim())) + " " + (ObjReq.DepoAmountRounding.Trim() == "" ? "00" : (ObjReq.DepoAmountRounding.ToString().Trim().Length == 1 ? "0" + ObjReq.DepoAmountRounding.Trim() : ObjReq.DepoAmountRounding.Trim())) + " " + (ObjReq.DepoShortTermBasis.Trim() == "" ? "000" : ObjReq.DepoShortTermBasis.Trim()) + " " + (ObjReq.DepoLongTermBasis.Trim() == "" ? "000" : ObjReq.DepoLongTermBasis.Trim()) + " " + ObjReq.AltCcy.Trim() + " " + (ObjReq.AltInterestRateRounding.Trim() == "" ? "00" : (ObjReq.AltInterestRateRounding.ToString().Trim().Length == 1 ? "0" + ObjReq.AltInterestRateRounding.Trim() : ObjReq.AltInterestRateRounding.Trim())) + " " + (ObjReq.AltAmountRounding.Trim() == "" ? "00" : (ObjReq.AltAmountRounding.ToString().Trim().Length == 1 ? "0" + ObjReq.AltAmountRounding.Trim() : ObjReq.AltAmountRounding.Trim())) + " " + (ObjReq.AltShortTermBasis.Trim() == "" ? "000" : ObjReq.AltShortTermBasis.Trim()) + " " + (ObjReq.AltLongTermBasis.Trim() == "" ? "000" : ObjReq.AltLongTermBasis.Trim()));
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Write_Deals_UnderlyingText' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                // No database work happens here, but the shared fields are still cleared as in
                // every other method.
                oConn = null;
                SQL = null;
            }
        }
        #endregion

        #region "Get_CcyPair_Object_Additional_Information"
        /// <summary>
        /// Runs USP_Get_CcyPair_Object_Additional_Information for one pair. It does not load the
        /// configuration, so oConfig keeps whatever the previous call set.
        /// </summary>
        public DataTable Get_CcyPair_Object_Additional_Information(int iEntityID, int iProductId, string ProductCode, string Mode, string CcyPair)
        {
            IDbDataParameter[] InParams = new IDbDataParameter[4];
            try
            {
                DataTable dt = new DataTable("dtCurrencyPairOAI");
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                InParams[0] = oConn.GetINParameter("@EntityId", iEntityID.ToString(), DbType.String);
                // The parameter is named @ProductID here, while the other procedures use
                // @ProductId.
                InParams[1] = oConn.GetINParameter("@ProductID", iProductId.ToString(), DbType.String);
                InParams[2] = oConn.GetINParameter("@Mode", Mode, DbType.String);
                InParams[3] = oConn.GetINParameter("@CcyPair", CcyPair, DbType.String);
                oConn.FillDataTableFromStProc(ref dt, "USP_Get_CcyPair_Object_Additional_Information", InParams);
                return dt;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_CcyPair_Object_Additional_Information' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        #endregion


        /// <summary>
        /// Lists the codes of active FX pairs whose asset order is STANDARD, sorted by code, from
        /// the definition database. It takes no inputs and binds no parameters.
        /// </summary>
        public DataTable DB_Get_Currency_Pair()
        {
            try
            {
                // Uses the definition database accessor, unlike the other query methods, which use
                // the common database.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                SQL = new StringBuilder();
                SQL.AppendLine("Select Code ");
                SQL.AppendLine("from  " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef with (nolock) where");
                SQL.AppendLine("ActivationFlag = 1 AND ");
                // UPPER makes the type and order filters match regardless of how the stored values
                // are cased.
                SQL.AppendLine("UPPER(TypeMarket) = 'FX' AND UPPER(TypeAsset) = 'FX' AND UPPER(AssetOrder)= 'STANDARD' order by Code");
                return oConn.GetDataTable(SQL.ToString());                
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_Currency_Pair' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

    }
    #endregion PelroRio_DB_AssetInfo
}
