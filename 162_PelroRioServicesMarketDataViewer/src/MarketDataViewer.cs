/*
 * Implements the market data viewer WCF contract by handing each request to DB_MarketDataViewer
 * and returning its result as an array. Each of the eleven operations runs the same steps. It
 * first gets a logger through CommonLogger, reusing the one held in the field, and then builds a
 * fresh database object bound to that logger. After writing a begin marker, it calls one database
 * method and converts the result to contract objects with the ToList extension. Any exception is
 * logged with the operation name and rethrown wrapped in PelroRioServiceException, and the finally
 * block writes an end marker. getMDCurrencyHeader also pivots its single result row into name and
 * value rows before converting.
 */
using System;
using System.Linq;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Util;
using PelroRio.SVCLib.Core.Com;
using System.Data;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace PelroRio.Services.MarketDataViewer
{
    public class MarketDataViewer : IMarketDataViewer
    {
        /// <summary>
        /// Shared by all operations on this instance. The first call creates the logger, and later
        /// calls pass it back and get the same object. The user passed on the first call is the one
        /// it was built with.
        /// </summary>
        private Logger oLogger;
        /// <summary>
        /// Replaced on every call, so each operation works with a new database object tied to the
        /// current logger.
        /// </summary>
        private DB_MarketDataViewer oDB;

        public DC_CurrencyCode[] getcurrencyCode(string user)
        {
            try
            {
                // The catch and finally blocks both dereference oLogger, so they rely on this call
                // having produced a logger.
                oLogger = CommonLogger.InitializeClassObject(oLogger, user);
                oDB = new DB_MarketDataViewer(oLogger);
                // This marker is written only after the database object is built, so a constructor
                // failure leaves an end marker with no begin marker.
                oLogger.WriteMethodBeginDebugSymbol();
                // The ToList extension maps the database result to contract objects, and ToArray
                // gives the array type the contract declares.
                return (oDB.DB_GetCurrencyCode()).ToList<DC_CurrencyCode>().ToArray<DC_CurrencyCode>();
            }
            catch (Exception ex)
            {
                // The full exception text is logged here, and the caller receives it wrapped in a
                // PelroRioServiceException.
                oLogger.LogErrorMessage("Error in function 'getcurrencyCode' " + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                // Runs after the return value is computed or the exception is thrown, so the end
                // marker appears on both paths.
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        public DC_CurrencyPairCode[] getcurrencyPairCode(string Code, string user)
        {
            try
            {
                oLogger = CommonLogger.InitializeClassObject(oLogger, user);
                oDB = new DB_MarketDataViewer(oLogger);
                oLogger.WriteMethodBeginDebugSymbol();
                // Code goes to the database method as given; no check is made on it here.
                return (oDB.DB_GetCurrencyPairCode(Code)).ToList<DC_CurrencyPairCode>().ToArray<DC_CurrencyPairCode>();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'getcurrencyPairCode' " + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        public DC_HolidayDetails[] getHolidayDetails(string Code, string getfromTodayOrlastMonth, string user)
        {
            try
            {
                oLogger = CommonLogger.InitializeClassObject(oLogger, user);
                oDB = new DB_MarketDataViewer(oLogger);
                oLogger.WriteMethodBeginDebugSymbol();
                // getfromTodayOrlastMonth is forwarded as a plain string, and only the database
                // layer gives it meaning.
                return (oDB.DB_getHolidayDates(Code, getfromTodayOrlastMonth)).ToList<DC_HolidayDetails>().ToArray<DC_HolidayDetails>();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'getHolidayDetails' " + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        public DC_volGridDetails[] getPairVolatilityDetails(string ccy, string strMethod,string strGetVolSourceMode, string user)
        {
            try
            {
                oLogger = CommonLogger.InitializeClassObject(oLogger, user);
                oDB = new DB_MarketDataViewer(oLogger);
                oLogger.WriteMethodBeginDebugSymbol();
                // strMethod and strGetVolSourceMode are forwarded unchanged together with the
                // currency.
                return (oDB.DB_fillPairVolatility(ccy, strMethod, strGetVolSourceMode)).ToList<DC_volGridDetails>().ToArray<DC_volGridDetails>();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'getPairVolatilityDetails' " + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        public DC_SalesDetails[] getSalesSpreadDetails(string ccy, string strEntityId, string user)
        {
            try
            {
                oLogger = CommonLogger.InitializeClassObject(oLogger, user);
                oDB = new DB_MarketDataViewer(oLogger);
                oLogger.WriteMethodBeginDebugSymbol();
                // strEntityId stays a string here; any conversion happens in the database method.
                return (oDB.DB_getSalesSpreadDetails(ccy, strEntityId)).ToList<DC_SalesDetails>().ToArray<DC_SalesDetails>();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'getSalesSpreadDetails' " + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        
        public DC_OptionDetails[] getOptionSpreadDetails(string ccy, string strEntityId, string user)
        {
            try
            {
                oLogger = CommonLogger.InitializeClassObject(oLogger, user);
                oDB = new DB_MarketDataViewer(oLogger);
                oLogger.WriteMethodBeginDebugSymbol();
                // Same steps as the sales spread call, using the option spread query instead.
                return (oDB.DB_getOptionSpreadDetails(ccy, strEntityId)).ToList<DC_OptionDetails>().ToArray<DC_OptionDetails>();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'getOptionSpreadDetails' " + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        public DC_TenorGridDetails[] getCurrencyMMRate(string Code, string user)
        {
            try
            {
                oLogger = CommonLogger.InitializeClassObject(oLogger, user);
                oDB = new DB_MarketDataViewer(oLogger);
                oLogger.WriteMethodBeginDebugSymbol();
                // Only the currency code selects the rows; no entity is involved for this rate.
                return (oDB.DB_getCurrencyMMRate(Code)).ToList<DC_TenorGridDetails>().ToArray<DC_TenorGridDetails>();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'getCurrencyMMRate' " + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        public DC_TenorSpreadDetails[] getCurrencyBoardRate(string Code, string EntityName, string user)
        {
            try
            {
                oLogger = CommonLogger.InitializeClassObject(oLogger, user);
                oDB = new DB_MarketDataViewer(oLogger);
                oLogger.WriteMethodBeginDebugSymbol();
                // EntityName is passed alongside the code to pick the entity's rates.
                return (oDB.DB_getCurrencyBoardRate(Code, EntityName)).ToList<DC_TenorSpreadDetails>().ToArray<DC_TenorSpreadDetails>();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'getCurrencyBoardRate' " + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        public DC_crossGridDetails[] getCurrencyPairHeader(string CcyPairCode, string user)
        {
            try
            {
                oLogger = CommonLogger.InitializeClassObject(oLogger, user);
                oDB = new DB_MarketDataViewer(oLogger);
                oLogger.WriteMethodBeginDebugSymbol();
                // CcyPairCode is forwarded unchanged.
                return (oDB.DB_fillCurrencyPairHeader(CcyPairCode)).ToList<DC_crossGridDetails>().ToArray<DC_crossGridDetails>();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'getCurrencyPairHeader' " + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        public DC_HolidayCalendarCurrency[] getCurrencyListHolidayCalendarDate(DateTime strDate, string user)
        {
            try
            {
                oLogger = CommonLogger.InitializeClassObject(oLogger, user);
                oDB = new DB_MarketDataViewer(oLogger);
                oLogger.WriteMethodBeginDebugSymbol();
                // The date is handed to the database method as a DateTime, so no parsing takes
                // place here.
                return (oDB.DB_GetCurrencyListHolidayCalendarDate(strDate)).ToList<DC_HolidayCalendarCurrency>().ToArray<DC_HolidayCalendarCurrency>();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'getCurrencyListHolidayCalendarDate' " + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        public DC_MDCurrencyHeader[] getMDCurrencyHeader(string Code, string Entity,string strUseEntityCurrencyBasis, string getfromTodayOrlastMonth, string user)
        {
            try
            {
                oLogger = CommonLogger.InitializeClassObject(oLogger, user);
                oDB = new DB_MarketDataViewer(oLogger);
                oLogger.WriteMethodBeginDebugSymbol();
                // Only the first row of this table is read below; its columns are the header
                // fields.
                DataTable dtHeaderDetails = oDB.DB_getMDCurrencyHeader(Code, Entity, strUseEntityCurrencyBasis, getfromTodayOrlastMonth);
                // Both columns are added without a type, so they default to string.
                DataTable dtHeader = new DataTable();
                dtHeader.Columns.Add("RowItemText");
                dtHeader.Columns.Add("RowItemValue");
                // Each source column becomes one output row. For example, columns Ccy and SpotDays
                // with the first row (USD, 2) give the rows (Ccy, USD) and (SpotDays, 2). A table
                // with no columns skips the loop and yields an empty array.
                foreach (DataColumn Column in dtHeaderDetails.Columns)
                {
                    DataRow rowCol = dtHeader.NewRow();
                    // The DataColumn object is stored, and its text form is the column name.
                    rowCol["RowItemText"] = Column;
                    // If the query returns columns but no rows, Rows[0] throws, and that exception
                    // is logged and wrapped like any other failure.
                    rowCol["RowItemValue"] = dtHeaderDetails.Rows[0][Column];
                    dtHeader.Rows.Add(rowCol);
                }
                    
                // The pivoted table goes through the same ToList and ToArray conversion as the
                // other operations.
                return (dtHeader).ToList<DC_MDCurrencyHeader>().ToArray<DC_MDCurrencyHeader>();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'getMDCurrencyHeader' " + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }

        }
    }
}
