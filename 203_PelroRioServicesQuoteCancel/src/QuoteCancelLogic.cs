/*
 * Hosts the quote-cancel service. QuoteCancel implements IQuoteCancel by handing each operation to
 * DB_QuoteCancel and turning the returned DataTable into an array of the matching data-contract
 * type. The constructor builds one Logger through CommonLogger and gives it to the data layer, so
 * both write to the same log. Each operation brackets its work with begin and end debug markers,
 * and any failure is logged and rethrown as PelroRioServiceException.
 */
using PelroRio.SVCLib.Core.DB;
using System;
using PelroRio.NDLib.Core.Com;
using System.IO;
using PelroRio.NDLib.Core.ExtendedMethods;
using System.Linq;
using PelroRio.SVCLib.Core.Util;
using PelroRio.SVCLib.Core.Com;

namespace PelroRio.Services.QuoteCancel
{
    class CommonLogger
    {
        /// <summary>
        /// Returns the given logger unchanged when it is set. Otherwise it builds one from the LOG
        /// section of the INI settings, using the directory part of ServiceLogPath.
        /// </summary>
        internal static Logger InitializeClassObject(Logger oLogger)
        {
            if (oLogger == null)
            {
                try
                {
                    oLogger = new Logger("", "QuoteCancel", "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));
                    // Only the exact values "YES" or "Y" turn on size control, so "yes" leaves it
                    // off. A missing key reads as "NO", and a missing size limit defaults to 1024
                    // KB.
                    if ((PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y"))
                        oLogger.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                }
                catch (Exception)
                {
                    // Any failure above, such as a size limit that Convert.ToInt32 cannot parse,
                    // falls back to a logger with DEBUG level, INTERNAL format and no size
                    // control.
                    oLogger = new Logger("", "QuoteCancel", "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, "DEBUG", "INTERNAL");
                }
            }


            return oLogger;
        }
    }

    public class QuoteCancel : IQuoteCancel
    {
        private DB_QuoteCancel oDBQuoteCancel;
        private Logger oLogger;

        public QuoteCancel()
        {
            // The field is still null at this point, so a new logger is always built.
            oLogger = CommonLogger.InitializeClassObject(oLogger);
            oDBQuoteCancel = new DB_QuoteCancel(oLogger);
        }

        public DC_issuer[] Get_PriceProvider(string Product)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                // ToList<DC_issuer> converts the provider rows, and ToArray gives the array type
                // the contract declares.
                return oDBQuoteCancel.DB_Get_PriceProvider(Product).ToList<DC_issuer>().ToArray();


            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function \'Get_PriceProvider\' " + (ex.InnerException ?? ex).ToString());
                // Failures reach the client as PelroRioServiceException after the error is logged.
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDBQuoteCancel = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        public DC_QuoteCancelData[] GetQuoteCancelData(string PP_ID, string CancelBy, string FilterList)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                return oDBQuoteCancel.DB_GetQuoteCancelData(PP_ID, CancelBy, FilterList).ToList<DC_QuoteCancelData>().ToArray();


            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function \'GetQuoteCancelData\' " + (ex.InnerException ?? ex).ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDBQuoteCancel = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        public DC_RetValQuoteCancel[] UpdateQuoteCancelDetails(string CancelBy, string CancelList, string PP_Name)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                // The rows returned by the update procedure become DC_RetValQuoteCancel items.
                return oDBQuoteCancel.DB_UpdateQuoteCancelDetails(CancelBy, CancelList, PP_Name).ToList<DC_RetValQuoteCancel>().ToArray();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function \'DB_UpdateQuoteCancelDetails\' " + (ex.InnerException ?? ex).ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDBQuoteCancel = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
    }
}
