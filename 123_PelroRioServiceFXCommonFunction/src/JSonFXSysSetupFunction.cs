/*
 * Exposes system-setup lookups as service operations. Each public method passes its arguments to
 * either the setup database object or the formatting helper and returns the result, turning list
 * results into arrays. Both helpers are built once in the constructor and share one logger, which
 * is set up first. Every method wraps its call in the same handler: it builds a service exception
 * around the error with disk-file logging, then throws a FaultException carrying only the
 * innermost error's message. The value-days lookup alone reads per-entity configuration to choose
 * between two queries.
 */
using System;
using System.ServiceModel;
using PelroRio.SVCLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Service.FXCommonFunction.DBClass;
using PelroRio.Service.FXCommonFunction.DataContract;

namespace PelroRio.Service.FXCommonFunction
{
    #region Service Class Implementation
    /// <summary>
    /// Implements IJFXSysSetupFunction; with no access modifier the class is internal, so other
    /// assemblies reach it through that contract.
    /// </summary>
    class JSonFXSysSetupFunction : IJFXSysSetupFunction
    {
        /// <summary>
        /// Database access object for setup lookups, created once per instance and used by every
        /// DB_ method, Get_RateSetName and Get_Id.
        /// </summary>
        PelroRio_DB_Sys_Setup ODB;
        /// <summary>
        /// Formatting helper behind GetHardMaturityDays and FormatNotional.
        /// </summary>
        PelroRio_FormatData ObjFormatData;
        /// <summary>
        /// Stays null until DB_Get_Value_Days_From_Entity_Tradable_Settlement_Days runs, which
        /// replaces it on every call with configuration for that call's entity, mode and product.
        /// </summary>
        PelroRio_Config oConfig = null;

        /// <summary>
        /// One logger shared by both helpers built in the constructor.
        /// </summary>
        NDLib.Core.Com.Logger oLogger;

        // initialize the class and subjected object
        public JSonFXSysSetupFunction()
        {
            // The logger must be set before the two helpers below, because each receives it when
            // constructed; the still-unset field is passed in and replaced by the returned logger.
            oLogger = CommonLogger.InitializeClassObject(oLogger);

            //DB Class
            ODB = new PelroRio_DB_Sys_Setup(oLogger);

            //Other Classes
            ObjFormatData = new PelroRio_FormatData(oLogger);
        }


        /// <summary>
        /// this function is for the DB Call
        /// </summary> 
        public Entity_MemberData[] DB_Get_Entity_Member_Map_Data(int iEntityID, int iProductId, string ProductCode, string Mode, string MemberType)
        {
            try
            {
                // The list from the database object is converted to an array so the operation
                // returns a plain array; the same conversion ends each list-returning method
                // below.
                return ODB.DB_Get_Entity_Member_Map_Data(iEntityID, iProductId, ProductCode, Mode, MemberType).ToList<Entity_MemberData>().ToArray();
            }
            catch (Exception ex)
            {
                // The exception object is created with the original error and the disk-file
                // destination but is not thrown; the handler relies on its construction alone
                // before raising the fault, and every method in this class repeats this pair.
                new PelroRioServiceException(ex, LogDestination.DISKFILE);
                // GetBaseException follows InnerException down to the innermost error, so the
                // caller sees only that message and not the outer wrapper's message or stack.
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// this function is for the DB Call
        /// </summary>
        public D_OptionCut[] DB_Get_OptionCut(int iEntityID, int iProductId, string ProductCode, string Mode, string Pair, string CustomerID)
        {
            try
            {
                return ODB.DB_Get_OptionCut(iEntityID, iProductId, ProductCode, Mode, Pair, CustomerID).ToList<D_OptionCut>().ToArray();
            }
            catch (Exception ex)
            {
                new PelroRioServiceException(ex, LogDestination.DISKFILE);
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// this function is for the DB Call
        /// </summary>
        public ETSD[] DB_Get_Entity_Tradable_Settlement_Days(int iEntityID, int iProductId, string ProductCode, string Mode, string Pair)
        {
            try
            {
                return ODB.DB_Get_Entity_Tradable_Settlement_Days(iEntityID, iProductId, ProductCode, Mode, Pair).ToList<ETSD>().ToArray();
            }
            catch (Exception ex)
            {
                new PelroRioServiceException(ex, LogDestination.DISKFILE);
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// this function is for the DB Call
        /// </summary>
        public ProductDetails[] DB_GetProductInfo(int iEntityID, string ProductCode, string Mode)
        {
            try
            {
                return ODB.DB_GetProductInfo(iEntityID, ProductCode, Mode).ToList<ProductDetails>().ToArray();
            }
            catch (Exception ex)
            {
                new PelroRioServiceException(ex, LogDestination.DISKFILE);
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        #region Other Functions
        /// <summary>
        /// this function is to Get Hard Maturity Days for the given Trade Date
        /// </summary>
        public int GetHardMaturityDays(string Days, string TradeDate)
        {
            try
            {
                // Both strings go to the helper unparsed; any error it raises while reading them
                // reaches the caller as a fault.
                return ObjFormatData.GetHardMaturityDays(Days, TradeDate);
            }
            catch (Exception ex)
            {
                new PelroRioServiceException(ex, LogDestination.DISKFILE);
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// To Get Rate SetName By Entity ID
        /// </summary>
        public string Get_RateSetName(int iEntityID)
        {
            try
            {
                // Returns the single string from the database object as is, so no list conversion
                // is needed here.
                return ODB.DB_Get_RateSetName(iEntityID);
            }
            catch (Exception ex)
            {
                new PelroRioServiceException(ex, LogDestination.DISKFILE);
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// this function is to format the given amount
        /// </summary> 
        public string FormatNotional(string Amount)
        {
            try
            {
                // The amount stays a string going in and coming out; the helper does all the
                // formatting.
                return ObjFormatData.FormatNotional(Amount);
            }
            catch (Exception ex)
            {
                new PelroRioServiceException(ex, LogDestination.DISKFILE);
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// this function is for the DB Call
        /// </summary>
        public Value_Days[] DB_Get_Value_Days_From_Entity_Tradable_Settlement_Days(int iEntityID, int iProductId, string ProductCode, string Mode, string CcyPair, string MemberType)
        {
            try
            {
                // Configuration is built per call from entity, mode and product, so the flag
                // checked below belongs to the caller's entity.
                oConfig = new PelroRio_Config(iEntityID, Mode, iProductId);

                // Both checks are exact, case-sensitive string comparisons. Example: MemberType
                // "VD" with the flag "Y" reads value days from the tradable settlement days for
                // CcyPair; "VD" with "N", or any other member type, falls through to the member
                // map query.
                if (MemberType == "VD" && oConfig.USE_ENTITY_TRADABLE_SETTLEMENT_DAYS_FOR_VALUE_DAYS == "Y")
                {
                    return ODB.DB_Get_Value_Days_From_Entity_Tradable_Settlement_Days(iEntityID, iProductId, ProductCode, Mode, CcyPair).ToList<Value_Days>().ToArray();
                }
                else
                {
                    // This branch ignores CcyPair and reads the member map query, the same call
                    // DB_Get_Entity_Member_Map_Data makes, but converts its rows to Value_Days
                    // instead of Entity_MemberData.
                    return ODB.DB_Get_Entity_Member_Map_Data(iEntityID, iProductId, ProductCode, Mode, MemberType).ToList<Value_Days>().ToArray();
                }
            }
            catch (Exception ex)
            {
                new PelroRioServiceException(ex, LogDestination.DISKFILE);
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// This Function is to Bind PriceProvider details in Server
        /// </summary>
        public PriceProviderDetails[] DB_GetPriceProviderDetails(int iEntityID, int ProductId, string Mode, string UserGroup, DCReq_PPDetails objReq)
        {
            try
            {
                // The request object is forwarded as is, together with entity, product, mode and
                // user group.
                return ODB.DB_GetPriceProviderDetails(iEntityID, ProductId, Mode, UserGroup, objReq).ToList<PriceProviderDetails>().ToArray();
            }
            catch (Exception ex)
            {
                new PelroRioServiceException(ex, LogDestination.DISKFILE);
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// this function is for the DB Call
        /// </summary>
        public ProductDetails[] DB_GetProductsForTab(string sTabName, string sLoginGroup, string bOPTDEN_EnableUserGroupToProductMapping)
        {
            try
            {
                // The mapping flag arrives as a string and is forwarded unchanged with the tab
                // name and login group.
                return ODB.DB_GetProductsForTab(sTabName, sLoginGroup, bOPTDEN_EnableUserGroupToProductMapping).ToList<ProductDetails>().ToArray();
            }
            catch (Exception ex)
            {
                new PelroRioServiceException(ex, LogDestination.DISKFILE);
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// to Get Pricer Layout COnfiguration Details
        /// </summary>
        public PricerLayoutDetails[] DB_GetPricerLayoutConfigurationDetails(int EntityId, int ProductId, string PricerMode)
        {
            try
            {
                return ODB.DB_GetPricerLayoutConfigurationDetails(EntityId, ProductId, PricerMode).ToList<PricerLayoutDetails>().ToArray();
            }
            catch (Exception ex)
            {
                new PelroRioServiceException(ex, LogDestination.DISKFILE);
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// this function is to Get the id from the given table and field
        /// </summary>
        public string Get_Id(string sTableName, string sFieldName, string sWhereClause)
        {
            try
            {
                // Table, field and where clause are handed to the database object exactly as
                // given, and its result comes back as a string.
                return ODB.DB_Get_Id(sTableName, sFieldName, sWhereClause);
            }
            catch (Exception ex)
            {
                new PelroRioServiceException(ex, LogDestination.DISKFILE);
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        #endregion

    }
    #endregion
}
