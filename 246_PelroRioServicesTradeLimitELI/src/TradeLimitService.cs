/*
 * Implements ITradeLimit as a thin layer over DBTradeLimit. Every method creates a new
 * DBTradeLimit and calls its matching DB_ method. Where that method returns a table, the ToList<T>
 * extension converts the DataTable to a list, which is then returned as a data-contract array. Any
 * exception is wrapped in PelroRioServiceException, which carries the inner exception and a
 * message of a label followed by the original message.
 */
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;
using System;
using System.ServiceModel;

namespace PelroRio.Services.TradeLimit_ELI
{
    internal class TradeLimitService : ITradeLimit
    {
        /// <summary>
        /// Each method replaces this with a fresh instance before use, so nothing from one call is
        /// used by the next.
        /// </summary>
        DBTradeLimit oDBMembersAccess;

        /// <summary>
        /// Errors from here are labelled FillGrid, not with this method's name, so search for that
        /// label when tracing them.
        /// </summary>
        public TradeLimitDC[] GetProductTradeLimitDetails(string Product_Code,string Sub_Product_Code,string Currency)
        {
            try
            {
                oDBMembersAccess = new DBTradeLimit();
                return oDBMembersAccess.DB_GetProductTradeLimitDetails(Product_Code, Sub_Product_Code, Currency).ToList<TradeLimitDC>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "Error occurred at FillGrid : " + ex.Message);
            }
        }

        public DC_CommonData[] Fill_SubProduct(string Product)
        {
            try
            {
                oDBMembersAccess = new DBTradeLimit();
                return oDBMembersAccess.DB_Fill_SubProduct(Product).ToList<DC_CommonData>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "Error occurred at Fill_SubProduct : " + ex.Message);
            }
        }

        public DC_Ccy[] getCcy()
        {
            try
            {
                oDBMembersAccess = new DBTradeLimit();
                return oDBMembersAccess.DB_getCcy().ToList<DC_Ccy>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "Error occurred at getCcy : " + ex.Message);
            }
        }

        /// <summary>
        /// Not declared in ITradeLimit, so it is not a contract operation. Its rows carry only U_ID
        /// and are mapped to TradeLimitDC.
        /// </summary>
        public TradeLimitDC[] getUserList(string EntityID)
        {
            try
            {
                oDBMembersAccess = new DBTradeLimit();
                return oDBMembersAccess.DB_getUserList(EntityID).ToList<TradeLimitDC>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "Error occurred at getUserList : " + ex.Message);
            }
        }

        /// <summary>
        /// DB_SaveTradeLimit already turns its own exceptions into false, so a failed insert
        /// normally returns false here instead of reaching the catch.
        /// </summary>
        public bool SaveTradeLimit(string EntityID, string Product_Code, string Sub_Product_Code, string Currency, string MinLimit, string MaxLimit, string MinOrderSize,
            string Denom, string PPCode, string LoginID)
        {
            try
            {
                oDBMembersAccess = new DBTradeLimit();
                return oDBMembersAccess.DB_SaveTradeLimit(EntityID, Product_Code, Sub_Product_Code, Currency, MinLimit, MaxLimit, MinOrderSize, 
                    Denom, PPCode, LoginID);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "Error occurred at SaveTradeLimit : " + ex.Message);
            }
        }

        /// <summary>
        /// DB_UpdateTradeLimit rethrows, so database errors and null amounts arrive in this catch
        /// and leave as PelroRioServiceException.
        /// </summary>
        public bool UpdateTradeLimit(string ID , string EntityID, string Product_Code, string Sub_Product_Code, string Currency, string MinLimit, string MaxLimit,string MinOrderSize, 
            string Denom, string PPCode, string LoginID)
        {
            try
            {
                oDBMembersAccess = new DBTradeLimit();
                return oDBMembersAccess.DB_UpdateTradeLimit(ID, EntityID, Product_Code, Sub_Product_Code, Currency, MinLimit, MaxLimit, MinOrderSize, 
                    Denom, PPCode, LoginID);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "Error occurred at UpdateTradeLimit : " + ex.Message);
            }
        }

        /// <summary>
        /// strConfigValue is passed through unchanged, and its exact value decides whether one row
        /// or every row for the product and currency is deleted.
        /// </summary>
        public bool DeleteTradeLimit(string ID, string strConfigValue, string strProductCode, string strCcy)
        {
            try
            {
                oDBMembersAccess = new DBTradeLimit();
                return oDBMembersAccess.DB_DeleteTradeLimit(ID, strConfigValue, strProductCode, strCcy);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "Error occurred at DeleteTradeLimit : " + ex.Message);
            }
        }

        /// <summary>
        /// Arguments keep the interface order, Product_Code then EntityID, which is also the order
        /// DB_GetPPCode takes.
        /// </summary>
        public DC_PP[] getPriceProvider(string Product_Code,string EntityID)
        {
            try
            {
                oDBMembersAccess = new DBTradeLimit();
                return oDBMembersAccess.DB_GetPPCode(Product_Code,EntityID).ToList<DC_PP>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "Error occurred at getPriceProvider : " + ex.Message);
            }
        }
        /// <summary>
        /// The error label reads getPriceProvider, the same as the method above, so messages from
        /// the two share one prefix.
        /// </summary>
        public int getRetailEntityID()
        {
            try
            {
                oDBMembersAccess = new DBTradeLimit();
                return oDBMembersAccess.DB_getRetailEntityID();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "Error occurred at getPriceProvider : " + ex.Message);
            }
        }
    }
}
