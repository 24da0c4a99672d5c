/*
 * Exposes the spot rate operations as a WCF service and hands each call to a
 * DB_DailySpotRateUpload helper. The constructor builds a Logger from the LOG section of the INI
 * settings and then creates the helper, passing that logger in. Each operation calls the helper,
 * wraps any exception in a PelroRioServiceException, and clears the helper reference in finally.
 */
using System;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.IO;
using System.Data;
using PelroRio.Services.DailySpotRateUpload.DB_Provider;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.Util;
using PelroRio.SVCLib.Core.DB;
using PelroRio.Services.DailySpotRateUpload.DataContract;


namespace PelroRio.Services.DailySpotRateUpload
{
    public class DailySpotRateUpload : IDailySpotRateUpload
    {
        #region "Local variables"
        DB_DailySpotRateUpload objDailySpotRateUpload = null;

        Logger oLogger = null;
        #endregion "Local variables"


        #region "Constructor"
        public DailySpotRateUpload()
        {
            InitializeClassObject();
        }
        #endregion "Constructor"


        #region "Local Methods"
        private void InitializeClassObject()
        {
            if (null == oLogger)
            {
                try
                {
                    // The log directory is the folder part of ServiceLogPath, so a setting of
                    // logs/service.log gives logs; the level and file format come from the same
                    // section.
                    oLogger = new Logger("", "Holiday Import Batch", "",
                                             Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")),
                                             false,
                                             PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""),
                                             PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));

                    // Size control turns on only for the exact values YES or Y; the limit in
                    // kilobytes defaults to 1024 when the key is absent.
                    if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                        oLogger.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                }
                catch (Exception)
                {
                    // Any failure above, such as a non-numeric size limit making Convert.ToInt32
                    // throw, falls back to DEBUG level and INTERNAL format. ServiceLogPath is read
                    // again here, so a failure there escapes the constructor.
                    oLogger = new Logger("", "Holiday Import Batch", "",
                                         Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")),
                                         false,
                                         "DEBUG",
                                         "INTERNAL");
                }
            }
            if (null == objDailySpotRateUpload)
            {
                // The helper gets this same logger for its error messages.
                objDailySpotRateUpload = new DB_DailySpotRateUpload(oLogger);
            }
        }

        #endregion "Local Methods"

        public Asset_DTO[] GetCurrencyOrAsset()
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();


                // The helper's table has a single code column; ToList<Asset_DTO> turns its rows
                // into the returned objects.
                Asset_DTO[] AssetCode = objDailySpotRateUpload.DB_GetCurrencyOrAsset().ToList<Asset_DTO>().ToArray();

                return AssetCode;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objDailySpotRateUpload = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Passes every argument through to the helper and returns its result: true when the write
        /// was committed, false when it was rolled back.
        /// </summary>
        public Boolean SaveSpotRates(DCSpotRatesReq[] OA_udfSpotRate, int intCount, string strCfgGL_FXRate_Rounding_Decimal, long strEntityID, string strUserID, string StrRoundingRequired, string StrCurrentHostIPAddress)
        {
            bool blnReturn = false;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                blnReturn = objDailySpotRateUpload.DB_InsertUpdateSpotRatesDetails(OA_udfSpotRate, intCount, strCfgGL_FXRate_Rounding_Decimal, strEntityID, strUserID, StrRoundingRequired, StrCurrentHostIPAddress);
                return blnReturn;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objDailySpotRateUpload = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Returns null both when the helper gives no table and when the table has no rows; only a
        /// non-empty result gives an array.
        /// </summary>
        public DailySpotRateDeatils[] GetAllPairs(string strDate, string strPairType, string strLocalCCY,string strfindPair)
        {
            DataTable dtSpotRate = new DataTable();

            try
            {
                dtSpotRate = objDailySpotRateUpload.DB_GetAllPairs(strDate, strPairType, strLocalCCY,strfindPair);
                if (dtSpotRate != null)
                {
                    if (dtSpotRate.Rows.Count > 0)
                    {
                        DailySpotRateDeatils[] objList = dtSpotRate.ToList<DailySpotRateDeatils>().ToArray();
                        return objList;
                    }
                }
                else
                {
                    return null;
                }

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objDailySpotRateUpload = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
            return null;
        }        
    }
}
