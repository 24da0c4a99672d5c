/*
 * Serves system setup lookups for an FX pricing service through two helpers built in the
 * constructor. A database object (ODB) reads entity, product, option cut, settlement day, price
 * provider and multi-pricer reference data, and a formatter (ObjFormatData) handles notional and
 * maturity-day text. Each public method follows one shape: write a begin debug marker, pass its
 * arguments on unchanged, copy any returned sequence into an array, and on failure log the error
 * and rethrow it wrapped in PelroRioServiceException. Every finally block sets ODB to null and
 * writes an end marker, and only the constructor assigns ODB. One method also builds a per-call
 * configuration object to choose between two queries for value days.
 */
using System;
using PelroRio.Service.FXCommonFunction.DataContract;
using PelroRio.Service.FXCommonFunction.DBClass;
using System.Linq;
using PelroRio.SVCLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;


namespace PelroRio.Service.FXCommonFunction
{
    public class FXSysSetupFunction : IFXSysSetupFunction
    {
        /// <summary>
        /// Database accessor called by every method except GetHardMaturityDays and FormatNotional;
        /// assigned only in the constructor and set to null in each method's finally block.
        /// </summary>
        PelroRio_DB_Sys_Setup ODB;
        /// <summary>
        /// Formatting helper used by GetHardMaturityDays and FormatNotional; no method clears it.
        /// </summary>
        PelroRio_FormatData ObjFormatData;
        /// <summary>
        /// Configuration read per entity, mode and product; null until
        /// DB_Get_Value_Days_From_Entity_Tradable_Settlement_Days builds it, and replaced on each
        /// call of that method.
        /// </summary>
        PelroRio_Config oConfig;
        /// <summary>
        /// Logger handed to both helpers, so their messages go through the same logger as this
        /// instance's.
        /// </summary>
        private NDLib.Core.Com.Logger oLogger;

        /// <summary>
        /// The logger is initialised before the helpers because both helper constructors receive
        /// it; oConfig is not created here.
        /// </summary>
        public FXSysSetupFunction()
        {
            // Init logger
            oLogger = CommonLogger.InitializeClassObject(oLogger);

            ODB = new PelroRio_DB_Sys_Setup(oLogger);
            ObjFormatData = new PelroRio_FormatData(oLogger);
        }

        /// <summary>
        /// Returns entity-to-member mapping rows filtered by entity, product id and code, mode and
        /// member type, with every argument passed through unchanged so the filtering rules live in
        /// ODB.
        /// </summary>
        public Entity_MemberData[] DB_Get_Entity_Member_Map_Data(int iEntityID, int iProductId, string ProductCode, string Mode, string MemberType)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // ToList forces the full result to be read while still inside the try, so a
                // failure during enumeration is logged and wrapped here rather than in the caller;
                // ToArray then gives the array type the interface returns.
                return ODB.DB_Get_Entity_Member_Map_Data(iEntityID, iProductId, ProductCode, Mode, MemberType).ToList<Entity_MemberData>().ToArray();
            }
            catch (Exception oException)
            {
                // Logs the inner exception's full text when one exists, otherwise the exception
                // itself, so a wrapped database error shows its root cause; the function name in
                // the message is a fixed string.
                oLogger.LogErrorMessage("Error in function 'DB_Get_Entity_Member_Map_Data' " + (oException.InnerException ?? oException).ToString());
                // The original exception, not its inner one, is wrapped and rethrown, so callers
                // see PelroRioServiceException whatever the failure type.
                throw new PelroRioServiceException(oException);
            }
            finally
            {
                // Clears the database accessor whether the call returned or threw; nothing else in
                // the class reassigns it.
                ODB = null;
                // Written in finally so begin and end markers stay paired even when an exception
                // propagates.
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Option cut rows for a currency pair and customer within an entity, product and mode.
        /// </summary>
        public D_OptionCut[] DB_Get_OptionCut(int iEntityID, int iProductId, string ProductCode, string Mode, string Pair, string CustomerID)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return ODB.DB_Get_OptionCut(iEntityID, iProductId, ProductCode, Mode, Pair, CustomerID).ToList<D_OptionCut>().ToArray();
            }
            catch (Exception oException)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_OptionCut' " + (oException.InnerException ?? oException).ToString());
                throw new PelroRioServiceException(oException);
            }
            finally
            {
                ODB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Tradable settlement day rows for one pair;
        /// DB_Get_Value_Days_From_Entity_Tradable_Settlement_Days reads from the same source
        /// through a different ODB query when its flag is set.
        /// </summary>
        public ETSD[] DB_Get_Entity_Tradable_Settlement_Days(int iEntityID, int iProductId, string ProductCode, string Mode, string Pair)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return ODB.DB_Get_Entity_Tradable_Settlement_Days(iEntityID, iProductId, ProductCode, Mode, Pair).ToList<ETSD>().ToArray();
            }
            catch (Exception oException)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_Entity_Tradable_Settlement_Days' " + (oException.InnerException ?? oException).ToString());
                throw new PelroRioServiceException(oException);
            }
            finally
            {
                ODB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Product details looked up by product code; GetAllProductInfo returns the same row type
        /// without the code filter.
        /// </summary>
        public ProductDetails[] DB_GetProductInfo(int iEntityID, string ProductCode, string Mode)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return ODB.DB_GetProductInfo(iEntityID, ProductCode, Mode).ToList<ProductDetails>().ToArray();
            }
            catch (Exception oException)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetProductInfo' " + (oException.InnerException ?? oException).ToString());
                throw new PelroRioServiceException(oException);
            }
            finally
            {
                ODB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Delegates to the formatter, not the database; both inputs arrive as strings and any date
        /// or number parsing happens in the formatter.
        /// </summary>
        public int GetHardMaturityDays(string Days, string TradeDate)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return ObjFormatData.GetHardMaturityDays(Days, TradeDate);
            }
            catch (Exception oException)
            {
                oLogger.LogErrorMessage("Error in function 'GetHardMaturityDays' " + (oException.InnerException ?? oException).ToString());
                throw new PelroRioServiceException(oException);
            }
            finally
            {
                // ODB is cleared here even though this method only used the formatter.
                ODB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Returns the rate set name for an entity as the single string ODB gives back, with no
        /// array copy.
        /// </summary>
        public string Get_RateSetName(int iEntityID)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return (ODB.DB_Get_RateSetName(iEntityID));
            }
            catch (Exception oException)
            {
                oLogger.LogErrorMessage("Error in function 'Get_RateSetName' " + (oException.InnerException ?? oException).ToString());
                throw new PelroRioServiceException(oException);
            }
            finally
            {
                ODB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Returns one default option cut as a string; unlike DB_Get_OptionCut it also filters by
        /// internal product class and takes no customer argument.
        /// </summary>
        public string DB_Get_DefaultOptionCut(int EntityId, int ProductId, string PricerMode, string CcyPair, string Internal_Product_Class)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return (ODB.DB_Get_DefaultOptionCut( EntityId,  ProductId,  PricerMode,  CcyPair,  Internal_Product_Class));
            }
            catch (Exception oException)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_DefaultOptionCut' " + (oException.InnerException ?? oException).ToString());
                throw new PelroRioServiceException(oException);
            }
            finally
            {
                ODB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Formats a notional amount given as text through the formatter; no database access.
        /// </summary>
        public string FormatNotional(string Amount)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return (ObjFormatData.FormatNotional(Amount));
            }
            catch (Exception oException)
            {
                oLogger.LogErrorMessage("Error in function 'FormatNotional' " + (oException.InnerException ?? oException).ToString());
                throw new PelroRioServiceException(oException);
            }
            finally
            {
                // As in GetHardMaturityDays, ODB is cleared though only the formatter was used.
                ODB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Chooses the source of value days per call. Example: MemberType "VD" with the entity's
        /// USE_ENTITY_TRADABLE_SETTLEMENT_DAYS_FOR_VALUE_DAYS set to "Y" reads tradable settlement
        /// days for CcyPair; "VD" with "N", or another member type such as "XX" with "Y", reads the
        /// member map table and ignores CcyPair.
        /// </summary>
        public Value_Days[] DB_Get_Value_Days_From_Entity_Tradable_Settlement_Days(int iEntityID, int iProductId, string ProductCode, string Mode, string CcyPair, string MemberType)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // A fresh config is built on every call from entity, mode and product id, before
                // MemberType is checked, so it is built even when the member map branch is taken;
                // it stays in oConfig until the next call overwrites it.
                oConfig = new PelroRio_Config(iEntityID, Mode, iProductId);
                // Both comparisons are ordinal and case-sensitive, so "vd" or "y" fall through to
                // the member map branch.
                if (MemberType == "VD" && oConfig.USE_ENTITY_TRADABLE_SETTLEMENT_DAYS_FOR_VALUE_DAYS == "Y")
                {
                    return ODB.DB_Get_Value_Days_From_Entity_Tradable_Settlement_Days(iEntityID, iProductId, ProductCode, Mode, CcyPair).ToList<Value_Days>().ToArray();
                }
                else
                {
                    // Reuses the member map query behind DB_Get_Entity_Member_Map_Data, but the
                    // explicit type argument makes the result element type Value_Days instead of
                    // Entity_MemberData.
                    return ODB.DB_Get_Entity_Member_Map_Data(iEntityID, iProductId, ProductCode, Mode, MemberType).ToList<Value_Days>().ToArray();
                }
            }
            catch (Exception oException)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_Value_Days_From_Entity_Tradable_Settlement_Days' " + (oException.InnerException ?? oException).ToString());
                throw new PelroRioServiceException(oException);
            }
            finally
            {
                ODB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Price provider rows for an entity, product, mode and user group; the request object
        /// objReq is passed through whole to ODB.
        /// </summary>
        public PriceProviderDetails[] DB_GetPriceProviderDetails(int iEntityID, int ProductId, string Mode, string UserGroup, DCReq_PPDetails objReq)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return ODB.DB_GetPriceProviderDetails(iEntityID, ProductId, Mode, UserGroup, objReq).ToList<PriceProviderDetails>().ToArray();
            }
            catch (Exception oException)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetPriceProviderDetails' " + (oException.InnerException ?? oException).ToString());
                throw new PelroRioServiceException(oException);
            }
            finally
            {
                ODB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Products shown on a tab for a login group; the user-group mapping switch arrives as a
        /// string and ODB decides how it is read.
        /// </summary>
        public ProductDetails[] DB_GetProductsForTab(string sTabName, string sLoginGroup, string bOPTDEN_EnableUserGroupToProductMapping)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return ODB.DB_GetProductsForTab(sTabName, sLoginGroup, bOPTDEN_EnableUserGroupToProductMapping).ToList<ProductDetails>().ToArray();
            }
            catch (Exception oException)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetProductsForTab' " + (oException.InnerException ?? oException).ToString());
                throw new PelroRioServiceException(oException);
            }
            finally
            {
                ODB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Pricer screen layout configuration for an entity, product and pricer mode.
        /// </summary>
        public PricerLayoutDetails[] DB_GetPricerLayoutConfigurationDetails(int EntityId, int ProductId, string PricerMode)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return ODB.DB_GetPricerLayoutConfigurationDetails(EntityId, ProductId, PricerMode).ToList<PricerLayoutDetails>().ToArray();
            }
            catch (Exception oException)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetPricerLayoutConfigurationDetails' " + (oException.InnerException ?? oException).ToString());
                throw new PelroRioServiceException(oException);
            }
            finally
            {
                ODB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Returns one field value as a string from a table the caller names, using a where clause
        /// the caller builds; all three strings go to ODB unchanged.
        /// </summary>
        public string Get_Id(string sTableName, string sFieldName, string sWhereClause)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return ODB.DB_Get_Id(sTableName, sFieldName, sWhereClause);
            }
            catch (Exception oException)
            {
                oLogger.LogErrorMessage("Error in function 'Get_Id' " + (oException.InnerException ?? oException).ToString());
                throw new PelroRioServiceException(oException);
            }
            finally
            {
                ODB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// All products for an entity and mode, with no product code filter.
        /// </summary>
        public ProductDetails[] GetAllProductInfo(int iEntityID, string Mode)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return ODB.DB_GetAllProductInfo(iEntityID, Mode).ToList<ProductDetails>().ToArray();
            }
            catch (Exception oException)
            {
                oLogger.LogErrorMessage("Error in function 'GetAllProductInfo' " + (oException.InnerException ?? oException).ToString());
                throw new PelroRioServiceException(oException);
            }
            finally
            {
                ODB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Takes no arguments and returns the whole multi-pricer price provider list.
        /// </summary>
        public DC_PriceProviderDetails[] GetPriceProviderDetailsMltprc()
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return ODB.DB_GetPriceProviderDetailsMltprc().ToList<DC_PriceProviderDetails>().ToArray();
            }
            catch (Exception oException)
            {
                oLogger.LogErrorMessage("Error in function 'GetPriceProviderDetailsMltprc' " + (oException.InnerException ?? oException).ToString());
                throw new PelroRioServiceException(oException);
            }
            finally
            {
                ODB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Option strategy types for a call/put choice and product id, both passed as strings
        /// rather than the int product ids used elsewhere in this class.
        /// </summary>
        public DC_OptionTypes[] GetStrategy(String CallPut, String productId)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return ODB.DB_GetStrategy(CallPut, productId).ToList<DC_OptionTypes>().ToArray();
            }
            catch (Exception oException)
            {
                oLogger.LogErrorMessage("Error in function 'GetStrategy' " + (oException.InnerException ?? oException).ToString());
                throw new PelroRioServiceException(oException);
            }
            finally
            {
                ODB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Notional type reference list for the multi-pricer; this and the next four methods share
        /// the DC_CommonData row type, take no arguments and differ only in the ODB query called.
        /// </summary>
        public DC_CommonData[] GetNotionalTypeDataMltprc()
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return ODB.DB_GetNotionalTypeDataMltprc().ToList<DC_CommonData>().ToArray();
            }
            catch (Exception oException)
            {
                oLogger.LogErrorMessage("Error in function 'GetNotionalTypeDataMltprc' " + (oException.InnerException ?? oException).ToString());
                throw new PelroRioServiceException(oException);
            }
            finally
            {
                ODB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Fixing and settlement frequency reference list, returned in the same DC_CommonData
        /// shape.
        /// </summary>
        public DC_CommonData[] GetFixingSettlFreqDataMltprc()
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return ODB.DB_GetFixingSettlFreqDataMltprc().ToList<DC_CommonData>().ToArray();
            }
            catch (Exception oException)
            {
                oLogger.LogErrorMessage("Error in function 'GetFixingSettlFreqDataMltprc' " + (oException.InnerException ?? oException).ToString());
                throw new PelroRioServiceException(oException);
            }
            finally
            {
                ODB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Leverage factor reference list for the multi-pricer.
        /// </summary>
        public DC_CommonData[] GetLeverageFactorDataMltprc()
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return ODB.DB_GetLeverageFactorDataMltprc().ToList<DC_CommonData>().ToArray();
            }
            catch (Exception oException)
            {
                oLogger.LogErrorMessage("Error in function 'GetLeverageFactorDataMltprc' " + (oException.InnerException ?? oException).ToString());
                throw new PelroRioServiceException(oException);
            }
            finally
            {
                ODB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Final strike reference list for the multi-pricer.
        /// </summary>
        public DC_CommonData[] GetFinalStrikeDataMltprc()
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return ODB.DB_GetFinalStrikeDataMltprc().ToList<DC_CommonData>().ToArray();
            }
            catch (Exception oException)
            {
                oLogger.LogErrorMessage("Error in function 'GetFinalStrikeDataMltprc' " + (oException.InnerException ?? oException).ToString());
                throw new PelroRioServiceException(oException);
            }
            finally
            {
                ODB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Target type reference list for the multi-pricer.
        /// </summary>
        public DC_CommonData[] GetTargetTypeDataMltprc()
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return ODB.DB_GetTargetTypeDataMltprc().ToList<DC_CommonData>().ToArray();
            }
            catch (Exception oException)
            {
                // Log searches for this method must use 'DB_GetTargetTypeDataMltprc', the name
                // written in this message.
                oLogger.LogErrorMessage("Error in function 'DB_GetTargetTypeDataMltprc' " + (oException.InnerException ?? oException).ToString());
                throw new PelroRioServiceException(oException);
            }
            finally
            {
                ODB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Product details by product code for the multi-pricer, returned as DC_ProductDetails rows
        /// rather than the ProductDetails type from DB_GetProductInfo.
        /// </summary>
        public DC_ProductDetails[] GetProductDetails(string Product_Code)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return ODB.DB_GetProductDetails(Product_Code).ToList<DC_ProductDetails>().ToArray();
            }
            catch (Exception oException)
            {
                oLogger.LogErrorMessage("Error in function 'GetProductDetails' " + (oException.InnerException ?? oException).ToString());
                throw new PelroRioServiceException(oException);
            }
            finally
            {
                ODB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Passes the whole summary request to ODB and returns its string result unchanged.
        /// </summary>
        public string MLTPRC_GetSummary(DC_ReqSummary oDC_ReqSummary)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return ODB.DB_MLTPRC_GetSummary(oDC_ReqSummary);
            }
            catch (Exception oException)
            {
                oLogger.LogErrorMessage("Error in function 'MLTPRC_GetSummary' " + (oException.InnerException ?? oException).ToString());
                throw new PelroRioServiceException(oException);
            }
            finally
            {
                ODB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Returns which login user groups may use the trade idea button; takes no filter.
        /// </summary>
        public DC_TreadeIdeaBtnAccessToLoginUSerGroups[] GetTradeIdeaBtnAccessToLoginUserGroup()
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return ODB.DB_GetTradeIdeaBtnAccessToLoginUserGroup().ToList<DC_TreadeIdeaBtnAccessToLoginUSerGroups>().ToArray();
            }
            catch (Exception oException)
            {
                oLogger.LogErrorMessage("Error in function 'GetTradeIdeaBtnAccessToLoginUserGroup' " + (oException.InnerException ?? oException).ToString());
                throw new PelroRioServiceException(oException);
            }
            finally
            {
                ODB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
    }
}
