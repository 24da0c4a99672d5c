/*
 * Exposes market-data service operations that mostly hand their arguments to a DB-layer object and
 * turn the returned DataTable rows into data-contract arrays with ToList. The yield-curve reads
 * create a new DB_YieldCurveEXE each call and store it in objDBYieldCurve; the other regions call
 * GetInstance on the DB classes. The three Excel imports work in a fixed order: take a folder from
 * entity config, check the name with GetImportFilePath, write the uploaded bytes there, build a
 * connection string with ExcelConnectionString, then read Sheet1 through OLE DB, rename headers
 * and convert rows. An empty result gives null in some methods and an empty array in others.
 * Failures are wrapped in PelroRioServiceException, passed on as FaultException, rethrown
 * unwrapped, or in Get_ImportFilePath turned into a null return.
 */
using System;
using System.Data;

using System.Transactions;
using System.ServiceModel;
using System.Linq;

using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;

using PelroRio.Services.MarketData.DataContract;
using PelroRio.Services.MarketServices.DataContract;
using PelroRio.Services.MarketServices.DB;

using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.INTMap;
using Core_Const = PelroRio.NDLib.Core.Com.Core_Const;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.SVCLib.Core.Util;
using PelroRio.SVCLib.Core.Cryptography;
using PelroRio.DataContracts.CVP;
using System.Data.OleDb;
using ExcelDataReader;
using System.IO;
using System.Data.SqlClient;
using System.Data.Linq;
using System.Runtime.Serialization;


namespace PelroRio.Services.MarketServices
{
    public partial class Market : IMarket
    {

        #region "Build Yield Curve"
        //Back Date - Get Quoted days
        public BRT_DB_Get_Missing_QuotedDaysDTO[] DB_GetQuoted_Days(bool condition, bool blnSoft_Maturity_MODE)
        {

            System.Data.DataTable objDT = new System.Data.DataTable("Dummy");

            try
            {
                // Each yield-curve method assigns a new DB_YieldCurveEXE to the objDBYieldCurve
                // field, so the field holds the instance created by whichever of these methods ran
                // last.
                objDBYieldCurve = new MarketServices.DB.DB_YieldCurveEXE();
                objDT = objDBYieldCurve.DB_GetQuoted_Days(condition, blnSoft_Maturity_MODE);
                // Zero rows give an empty array, not null, unlike the rateset methods further
                // down.
                return objDT.ToList<BRT_DB_Get_Missing_QuotedDaysDTO>().ToArray();

            }
            catch (Exception ex)
            {
                // Only the message text goes to oLogger; the full exception travels on inside
                // PelroRioServiceException.
                oLogger.LogErrorMessage("DB_GetQuoted_Days : " + ex.Message);
                throw new PelroRioServiceException(ex);
            }

        }

        //Back Date - Get_CCyCount
        public BRT_DB_AssetDefCcyDTO[] DB_Get_CCyCount()
        {

            System.Data.DataTable objDT = new System.Data.DataTable("Dummy");

            try
            {
                objDBYieldCurve = new MarketServices.DB.DB_YieldCurveEXE();
                objDT = objDBYieldCurve.DB_Get_CCyCount();
                // Same conversion as DB_GetQuoted_Days: an empty table gives an empty array.
                return objDT.ToList<BRT_DB_AssetDefCcyDTO>().ToArray();
            }

            catch (Exception ex)
            {
                oLogger.LogErrorMessage("DB_Get_CCyCount : " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
        }

        //Back Date - Display_History
        public DB_Display_HistoryDTO[] DB_Display_History(bool blnSoft_Maturity_MODE, string strMaturitTOHistory, string strCCyTOHistory, DateTime ServerDate)
        {

            System.Data.DataTable objDT = new System.Data.DataTable("Dummy");

            try
            {
                objDBYieldCurve = new MarketServices.DB.DB_YieldCurveEXE();
                // The soft-maturity flag, maturity filter, currency filter and server date are
                // passed on unchanged; the filtering is done in the DB layer.
                objDT = objDBYieldCurve.DB_Display_History(blnSoft_Maturity_MODE, strMaturitTOHistory, strCCyTOHistory, ServerDate);
                return objDT.ToList<DB_Display_HistoryDTO>().ToArray();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("DB_Display_History : " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
        }

        #endregion "Build Yield Curve"

        #region Rateset Rates Money Spread

        public PelroRio.Services.MarketData.DataContract.getGetEntityRateDetailsDTO[] GetEntityRateDetails(string strEntityID, string strLoginId)
        {
            System.Data.DataTable objDT = new System.Data.DataTable();
            try
            {
                objDBYieldCurve = new MarketServices.DB.DB_YieldCurveEXE();
                objDT = objDBYieldCurve.DB_Get_Entity_Rate_Details(strEntityID, strLoginId);
                // Zero rows give null rather than an empty array, so callers must test for null
                // before iterating.
                if (objDT.Rows.Count > 0)
                {
                    return objDT.ToList<PelroRio.Services.MarketData.DataContract.getGetEntityRateDetailsDTO>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                // Nothing is written to oLogger first; the disk-file destination is handed to the
                // wrapping exception instead.
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }

        public PelroRio.DataContracts.CVP.CVPair[] Get_RatesetNameValue(string strRateSetName, string strLoginId)
        {
            try
            {
                DataTable objDT = DB_MoneyYieldSpread.GetInstance().DB_Get_FXFP_RateSet_Details(strRateSetName, strLoginId);
                // Only a null table gives null here; a table with zero rows becomes an empty
                // array, unlike the row-count checks in the neighbouring methods.
                if (objDT != null)
                {
                    return objDT.ToList<CVPair>().ToArray();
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
        }
        //Back Date - Get quoted days from Algo
        public PelroRio.Services.MarketData.DataContract.getQuotedDaysDTO[] GetQuotedDays_MoneySpread(bool blnSoft_Maturity_MODE)
        {

            System.Data.DataTable objDT = new System.Data.DataTable();

            try
            {
                objDT = DB_MoneyYieldSpread.GetInstance().DB_GetQuotedDays(blnSoft_Maturity_MODE);
                // Zero quoted days give null.
                if (objDT.Rows.Count > 0)
                {
                    return objDT.ToList<PelroRio.Services.MarketData.DataContract.getQuotedDaysDTO>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }

        //Back Date - Get CCypair spread
        public PelroRio.Services.MarketData.DataContract.getCcyPair_SpreadsDTO[] GetCcyPair_Spreads(bool blnSoft_Maturity_MODE, string g_EnableMultiEntity, string I_vntROS_Entity_ID, string strCmdLoanRate_IS_Clicked)
        {
            System.Data.DataTable objDT = new System.Data.DataTable();
            try
            {
                // The entity flag and the loan-rate click flag arrive as strings and go to the DB
                // layer unchanged.
                objDT = PelroRio.Services.MarketServices.DB.DB_MoneyYieldSpread.GetInstance().DB_GETCcyPair_Spreads(blnSoft_Maturity_MODE, g_EnableMultiEntity, I_vntROS_Entity_ID, strCmdLoanRate_IS_Clicked);
                if (objDT.Rows.Count > 0)
                {
                    return objDT.ToList<PelroRio.Services.MarketData.DataContract.getCcyPair_SpreadsDTO>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }

        //Back Date - Get CCypair spread
        public PelroRio.Services.MarketData.DataContract.getCcyPair_SpreadsDTO[] GetCcyPair_Spreads_Commodity(bool blnSoft_Maturity_MODE, string g_EnableMultiEntity, long I_vntROS_Entity_ID, string strCmdLoanRate_IS_Clicked)
        {
            System.Data.DataTable objDT = new System.Data.DataTable();
            try
            {
                // Differs from GetCcyPair_Spreads only in taking the entity ID as long and calling
                // the commodity query; the null-on-empty rule is the same.
                objDT = PelroRio.Services.MarketServices.DB.DB_MoneyYieldSpread.GetInstance().DB_GETCcyPair_Spreads_Commodity(blnSoft_Maturity_MODE, g_EnableMultiEntity, I_vntROS_Entity_ID, strCmdLoanRate_IS_Clicked);
                if (objDT.Rows.Count > 0)
                {
                    return objDT.ToList<PelroRio.Services.MarketData.DataContract.getCcyPair_SpreadsDTO>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }

        //Back Date - Get_CCyCount FROM NPVFP..Asset 
        public int GetCCyCount()
        {
            try
            {
                int intCurrCount = PelroRio.Services.MarketServices.DB.DB_MoneyYieldSpread.GetInstance().DB_GetCCyCount();
                // Clamps the count at zero: 3 returns 3, while 0 or -1 both return 0, so callers
                // never get a negative count.
                if (intCurrCount > 0)
                {
                    return intCurrCount;
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }

        public PelroRioCommonResponse UpdateRateset_RatesMoneySpreadDetails(getrateSetRateMoneyDTO[] ratesDTO, string strEntity, int intEntityID, string UserID, string sMsg)
        {
            PelroRioCommonResponse response = new PelroRioCommonResponse();
            try
            {
                // response.ResponseMessage is passed without ref or out, so the DB call cannot
                // replace it; the response carries back only the Status set below.
                bool blnStatus = DB_MoneyYieldSpread.GetInstance().DB_Update_Rateset_RatesMoney_Spread_Details(ratesDTO, strEntity, intEntityID, UserID, response.ResponseMessage);
                if (blnStatus)
                {
                    response.Status = PelroRioProcessStatus.Succeed;
                }
                else
                {
                    response.Status = PelroRioProcessStatus.Failed;
                }
                // A false result is reported as Failed rather than thrown; only exceptions leave
                // through the catch.
                return response;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }

        /// <summary>
        ///Get details of AssetCcy
        /// </summary>
        /// <param name="I_RMY_Entity_ID"></param>
        /// <returns></returns>
        public PelroRio.Services.MarketData.DataContract.AssetDefCcyDTO[] GetAssetDefCcy(int I_RMY_Entity_ID)
        {
            System.Data.DataTable objDT = new System.Data.DataTable();
            try
            {
                // The entity ID selects which asset currencies are read; an entity with none gives
                // null.
                objDT = DB_MoneyYieldSpread.GetInstance().DB_AssetDefCcy(I_RMY_Entity_ID);
                if (objDT.Rows.Count > 0)
                {
                    return objDT.ToList<PelroRio.Services.MarketData.DataContract.AssetDefCcyDTO>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }

        //Back Date - Get Ccy pair spreads during import
        public PelroRio.Services.MarketData.DataContract.AssetDefCcyDTO[] GetCcyPairSpreads_DuringImport(string strCurrency)
        {

            System.Data.DataTable objDT = new System.Data.DataTable();

            try
            {
                // Looks up spread rows for one currency during an import; no rows gives null.
                objDT = DB_MoneyYieldSpread.GetInstance().DB_GETCcyPair_Spreads_DuringImport(strCurrency);
                if (objDT.Rows.Count > 0)
                {
                    return objDT.ToList<PelroRio.Services.MarketData.DataContract.AssetDefCcyDTO>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }

        //Back Date - Get quoted from RMYOp
        public PelroRio.Services.MarketData.DataContract.GetQuotedDaysNDTO[] GetQuotedDaysN(int I_RMY_Entity_ID)
        {
            System.Data.DataTable objDT = new System.Data.DataTable();

            try
            {
                // Quoted days for one entity; null when there are none.
                objDT = DB_MoneyYieldSpread.GetInstance().DB_GetQuotedDaysN(I_RMY_Entity_ID);
                if (objDT.Rows.Count > 0)
                {
                    return objDT.ToList<PelroRio.Services.MarketData.DataContract.GetQuotedDaysNDTO>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }

        //Back Date - Insert missing Ccy
        public PelroRioCommonResponse InsertMissingCcyInRatesetRatesMoney(string I_strCcy, string I_strEntityName, int I_intRMY_Entity_ID, string I_Data_Value, int I_intCcyID, string UserID, string strBoardRateAuditTrail)
        {
            PelroRioCommonResponse response = new PelroRioCommonResponse();
            try
            {
                // All seven values, including the audit-trail text, are passed through unchanged;
                // the bool decides Succeed or Failed.
                bool blnStatus = DB_MoneyYieldSpread.GetInstance().DB_InsertMissingCcy_In_Rateset_RatesMoney(I_strCcy, I_strEntityName, I_intRMY_Entity_ID, I_Data_Value, I_intCcyID, UserID, strBoardRateAuditTrail);
                if (blnStatus)
                {
                    response.Status = PelroRioProcessStatus.Succeed;
                }
                else
                {
                    response.Status = PelroRioProcessStatus.Failed;
                }
                return response;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }

        
        //Back Date - SaveYieldSpred_MaturityBR
        public PelroRioCommonResponse SaveYieldSpred_MaturityBR(getrateSetRateMoneyDTO[] ratesDTO, string strEntity, int intEntityID)
        {
            PelroRioCommonResponse response = new PelroRioCommonResponse();
            try
            {
                // Unlike UpdateRateset_RatesMoneySpreadDetails, no user ID or message is passed,
                // only the rates, entity name and entity ID.
                bool blnStatus = DB_MoneyYieldSpread.GetInstance().DB_SaveYieldSpred_MaturityBR(ratesDTO, strEntity, intEntityID);
                if (blnStatus)
                {
                    response.Status = PelroRioProcessStatus.Succeed;
                }
                else
                {
                    response.Status = PelroRioProcessStatus.Failed;
                }
                return response;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }

        #endregion

        #region Import_FX_Fixing

        /// <summary>
        /// The OLE DB connection string of an Excel workbook: provider and file are set as values, so
        /// a separator in either stays inside its value.
        /// </summary>
        private static string ExcelConnectionString(string strOLEDBVersion, string strFilePath)
        {
            // The builder quotes each value as needed, so a semicolon or equals sign in the
            // provider name or file path cannot start a new key.
            OleDbConnectionStringBuilder objCSB = new OleDbConnectionStringBuilder();
            objCSB.Provider = strOLEDBVersion;
            objCSB.DataSource = strFilePath;
            // Tells the provider to open the file as an Excel 12.0 Xml workbook, matching the
            // .xlsx extension under which the upload is saved.
            objCSB["Extended Properties"] = "Excel 12.0 Xml";
            return objCSB.ConnectionString;
        }

        //Back Date - ReadNewExcelInfoINTO_DBForEOD
        public FixingSpotRate_USD_ImportContracts[] GenerateFilesFromByteUSD(long ientity, byte[] FileData, string name)
        {
            try
            {

                string m_ImportFilePath = string.Empty;
                string strMsg = string.Empty;
                System.Data.DataTable dtData = new System.Data.DataTable();
                string strOLEDBVersion = "";

                //Get the File Path from security Settings...
                m_ImportFilePath = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DOCGEN_TEMP_PATH", ientity, "");

                // An empty DOCGEN_TEMP_PATH for this entity falls back to C:\temp.
                if (m_ImportFilePath == string.Empty)
                {
                    m_ImportFilePath = @"C:\temp";
                }

                // GetImportFilePath throws before anything is written if the name resolves outside
                // the folder; otherwise WriteAllBytes replaces any existing file of that name.
                System.IO.File.WriteAllBytes(GetImportFilePath(m_ImportFilePath, name), FileData);


                //Get the Micrsoft OLEDB version (Mentioned in INIXML of used in REXDOC,JETDMP Task)...
                strOLEDBVersion = PELRORIO_INI_READER.Instance().Read("MicrosoftComponents", "OLEDBVersion", "");

                // This check runs after the write, so a missing OLEDBVersion entry still leaves
                // the saved workbook on disk.
                if (strOLEDBVersion == "")
                {
                    throw new Exception("Error : OLEDB Version mentioned in INIXML file is not matched with that installed in machine");
                }
                // Rebuilds the same folder\name.xlsx string that GetImportFilePath returned, so
                // OLE DB opens exactly the file just written.
                strMsg = ExcelConnectionString(strOLEDBVersion, m_ImportFilePath + "\\" + name + ".xlsx");
                
                // Reads every row of the worksheet named Sheet1 only; other sheets are ignored,
                // and a workbook without a Sheet1 fails at Fill.
                OleDbDataAdapter objDA = new OleDbDataAdapter("SELECT * FROM [Sheet1$]", strMsg);
                objDA.TableMappings.Add("Table", "ExcelTest");

                objDA.Fill(dtData);
                // DataColumnCollection returns null for an unknown name, so a sheet lacking any of
                // these headers throws NullReferenceException at its rename; the new names are the
                // ones ToList receives.
                dtData.Columns["Currency Pair"].ColumnName = "Code";
                dtData.Columns["Old Fixing Rate"].ColumnName = "CurrencySpotRate";
                dtData.Columns["Old Date-Time"].ColumnName = "CurrencyDate";
                dtData.Columns["Rounding"].ColumnName = "DecimalRate";
                dtData.Columns["Fixing Rate"].ColumnName = "fixingRate";
                dtData.Columns["New Date-Time"].ColumnName = "newDateTime";
                // Only the USD import has a "% Diff" column to rename; the non-USD reader below
                // omits it.
                dtData.Columns["% Diff"].ColumnName = "Diff";

                // Each sheet row becomes one FixingSpotRate_USD_ImportContracts entry.
                return dtData.ToList<FixingSpotRate_USD_ImportContracts>().ToArray();
            }
            catch (Exception ex)
            {
                // The caught exception is rethrown as is, without PelroRioServiceException, so
                // callers see the raw exception type.
                throw ex;
            }
        }

        //Back Date - ReadNewExcelInfoINTO_DBForEOD
        public FixingCrossRate_NonUSD_ImportContracts[] GenerateFilesFromByteNonUSD(long ientity, byte[] FileData, string name)
        {
            try
            {

                string m_ImportFilePath = string.Empty;
                string strMsg = string.Empty;
                System.Data.DataTable dtData = new System.Data.DataTable();
                string strOLEDBVersion = "";

                //Get the File Path from security Settings...
                m_ImportFilePath = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DOCGEN_TEMP_PATH", ientity, "");

                if (m_ImportFilePath == string.Empty)
                {
                    m_ImportFilePath = @"C:\temp";
                }

                // Same folder check and overwrite as the USD import; only the sheet layout and
                // result type differ.
                System.IO.File.WriteAllBytes(GetImportFilePath(m_ImportFilePath, name), FileData);


                //Get the Micrsoft OLEDB version (Mentioned in INIXML of used in REXDOC,JETDMP Task)...
                strOLEDBVersion = PELRORIO_INI_READER.Instance().Read("MicrosoftComponents", "OLEDBVersion", "");

                if (strOLEDBVersion == "")
                {
                    throw new Exception("Error : OLEDB Version mentioned in INIXML file is not matched with that installed in machine");
                }
                strMsg = ExcelConnectionString(strOLEDBVersion, m_ImportFilePath + "\\" + name + ".xlsx");
               

                OleDbDataAdapter objDA = new OleDbDataAdapter("SELECT * FROM [Sheet1$]", strMsg);
                objDA.TableMappings.Add("Table", "ExcelTest");

                objDA.Fill(dtData);
                dtData.Columns["Currency Pair"].ColumnName = "Code";
                dtData.Columns["Old Fixing Rate"].ColumnName = "CurrencySpotRate";
                dtData.Columns["Old Date-Time"].ColumnName = "CurrencyDate";
                dtData.Columns["Rounding"].ColumnName = "DecimalRate";
                dtData.Columns["Fixing Rate"].ColumnName = "fixingRate";
                // The non-USD sheet has six renamed headers, one fewer than the USD sheet; any of
                // them missing throws here.
                dtData.Columns["New Date-Time"].ColumnName = "newDateTime";

                // Each row becomes one FixingCrossRate_NonUSD_ImportContracts entry.
                return dtData.ToList<FixingCrossRate_NonUSD_ImportContracts>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        /// <summary>
        /// Builds folder\name.xlsx and rejects any name that resolves outside the folder, so the
        /// three imports can only write inside their import folder.
        /// </summary>
        private static string GetImportFilePath(string strFolderPath, string strName)
        {
            string strFilePath = strFolderPath + "\\" + strName + ".xlsx";
            // Makes the folder absolute and gives it exactly one trailing separator, so a sibling
            // such as C:\temp2\x.xlsx cannot pass as being inside C:\temp.
            string strFullFolder = Path.GetFullPath(strFolderPath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string strFullFile = Path.GetFullPath(strFilePath);
            // Example: folder C:\temp with name ..\x resolves to C:\x.xlsx, which lacks the prefix
            // C:\temp\ and throws; name sub\x gives C:\temp\sub\x.xlsx and passes. Case is
            // ignored.
            if (!strFullFile.StartsWith(strFullFolder, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("File name must not point outside the import folder.", "strName");
            }
            // Returns the unresolved combined string, which the callers rebuild in the same form
            // for the connection string.
            return strFilePath;
        }

        #region Holiday_Import

        //Back Date - Read Holiday Info from Excel 
        public DCRead_HolidayData[] GenerateFilesFromByteHolidayImp(long ientity, byte[] FileData, string name)
        {
            try
            {

                string m_ImportFilePath = string.Empty;
                string strMsg = string.Empty;
                System.Data.DataTable dtData = new System.Data.DataTable();
                string strOLEDBVersion = "";

                //Get the File Path from security Settings...
                m_ImportFilePath = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DOCGEN_TEMP_PATH", ientity, "");

                if (m_ImportFilePath == string.Empty)
                {
                    m_ImportFilePath = @"C:\temp";
                }


                System.IO.File.WriteAllBytes(GetImportFilePath(m_ImportFilePath, name), FileData);
                //Get the Micrsoft OLEDB version (Mentioned in INIXML of used in REXDOC,JETDMP Task)...

                strOLEDBVersion = PELRORIO_INI_READER.Instance().Read("MicrosoftComponents", "OLEDBVersion", "");
                if (strOLEDBVersion == "")
                {
                    throw new Exception("Error : OLEDB Version mentioned in INIXML file is not matched with that installed in machine");
                }
                strMsg = ExcelConnectionString(strOLEDBVersion, m_ImportFilePath + "\\" + name + ".xlsx");


                OleDbDataAdapter objDA = new OleDbDataAdapter("SELECT * FROM [Sheet1$]", strMsg);
                objDA.TableMappings.Add("Table", "ExcelTest");

                // Holiday rows are read from Sheet1 with the same connection setup as the fixing
                // imports.
                objDA.Fill(dtData);

                // Each header is renamed to itself, so these five lines change nothing except
                // require the columns: a sheet missing any of them throws NullReferenceException.
                dtData.Columns["HolidayCcy"].ColumnName = "HolidayCcy";
                dtData.Columns["HolidayDate"].ColumnName = "HolidayDate";
                dtData.Columns["HolidayName"].ColumnName = "HolidayName";
                dtData.Columns["HolidayType"].ColumnName = "HolidayType";
                dtData.Columns["Misc"].ColumnName = "Misc";

                // Each sheet row becomes one DCRead_HolidayData entry.
                return dtData.ToList<DCRead_HolidayData>().ToArray();
            }
            catch (Exception ex)
            {
                // Rethrown unwrapped, like the fixing imports.
                throw ex;
            }
        }

        #endregion

        #region "Rate Set Missed By Day" 

        public PelroRio.Services.MarketData.DataContract.GetQuotedDaysNDTO[] DB_Get_QuotedDays()
        {

            System.Data.DataTable objDT = new System.Data.DataTable();

            try
            {

                // The table goes straight to ToList with no row check, so no quoted days give an
                // empty array rather than null.
                return PelroRio.Services.MarketServices.DB.DB_MoneyYieldSpread.GetInstance().DB_Get_QuotedDays().ToList<PelroRio.Services.MarketData.DataContract.GetQuotedDaysNDTO>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public PelroRio.Services.MarketData.DataContract.AssetDefCcyDTO[] DB_Get_MissingCurrencyFrom_AssetDef(string RMY_Entity_ID)
        {

            System.Data.DataTable objDT = new System.Data.DataTable();

            try
            {

                // A failure reaches the client as a FaultException carrying only the innermost
                // exception's message, without its type or stack.
                return PelroRio.Services.MarketServices.DB.DB_MoneyYieldSpread.GetInstance().DB_Get_MissingCurrencyFrom_AssetDef(RMY_Entity_ID).ToList<PelroRio.Services.MarketData.DataContract.AssetDefCcyDTO>().ToArray();
            }
            catch (Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        public bool DB_Insert_MissingCurrency_In_RateSet_RateMoney(PelroRio.Services.MarketData.DataContract.getrateSetRateMoneyDTO arrgetrateSetRateMoney, PelroRio.Services.MarketData.DataContract.AssetDefCcyDTO[] arrAssetDefCcyDTO, PelroRio.Services.MarketData.DataContract.GetQuotedDaysNDTO[] arrGetQuotedDaysNDTO)
        {
            try
            {
                // The single rate row, the currency list and the quoted days are handed over
                // unchanged; the bool is the DB layer's own result.
                return PelroRio.Services.MarketServices.DB.DB_MoneyYieldSpread.GetInstance().DB_Insert_MissingCurrency_In_RateSet_RateMoney(arrgetrateSetRateMoney, arrAssetDefCcyDTO, arrGetQuotedDaysNDTO);
            }
            catch (Exception ex)
            {
                // Failures arrive as a FaultException carrying only the base message, not as
                // PelroRioServiceException.
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        #endregion


        #region Volatility_Editor



        public PelroRio.DataContracts.CVP.CVPair[] Get_Vol_Exchange()
        {
            try
            {
                DataTable objDT = null;
                objDT = DB_Volatility_Editor.GetInstance().DB_Get_Vol_Exchange_Filter();
                // A null table from the database call throws here and surfaces wrapped in
                // PelroRioServiceException. Zero rows return null.
                if (objDT.Rows.Count > 0)
                {
                    return objDT.ToList<CVPair>().ToArray();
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
        }

        public PelroRio.DataContracts.CVP.CVPair[] Get_Vol_Underlying_Filter(string strExchange)
        {
            try
            {
                DataTable objDT = null;
                // Handles null and empty results as Get_Vol_Exchange does, for the underlyings of
                // the given exchange.
                objDT = DB_Volatility_Editor.GetInstance().DB_Get_Vol_Underlying_Filter(strExchange);
                if (objDT.Rows.Count > 0)
                {
                    return objDT.ToList<CVPair>().ToArray();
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
        }


        public PelroRio.Services.MarketServices.DataContract.DCGetVolatility[] GetVolatility(string strCode, string strExchange)
        {
            try
            {
                // An empty volatility table gives an empty array, not null.
                return (DB_Volatility_Editor.GetInstance().DB_GetVolatility(strCode, strExchange)).ToList<PelroRio.Services.MarketServices.DataContract.DCGetVolatility>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public int Save_Volatility(PelroRio.Services.MarketServices.DataContract.DCGetVolatility[] I_Udt_Volatility)
        {
            try
            {
                // The int from the DB layer is returned unchanged; this method adds nothing to its
                // meaning.
                return PelroRio.Services.MarketServices.DB.DB_Volatility_Editor.GetInstance().DB_Save_Volatility(I_Udt_Volatility);

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public bool Delete_Volatility(string I_EVS_Id, string strUserID, string StrCurrentHostIPAddress, string strExchange, string strCode, string FlagChkYN)
        {
            try
            {
                // All six values, including the host IP and the Y/N flag as text, go to the DB
                // layer unchanged.
                return PelroRio.Services.MarketServices.DB.DB_Volatility_Editor.GetInstance().DB_Delete_Volatility(I_EVS_Id, strUserID, StrCurrentHostIPAddress, strExchange, strCode, FlagChkYN);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion Volatility_Editor
        #region "PAIR CROSS"
     public bool VerifyRecordsByChecker(DCVerifyByChecker VerifyRecord)
        {
            try
            {
                // The checker's verification record is passed whole; the bool comes from the DB
                // layer.
                return DB_PairCrosses.GetInstance().DB_VerifyRecordsByChecker_EQC(VerifyRecord);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        public bool CheckForDuplicateRecord_EQC(string Code)
        {
            try
            {
                // Returns the DB layer's answer for the given code as is.
                return DB_PairCrosses.GetInstance().DB_CheckForDuplicateRecord_EQC(Code);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion
        #region  "USER_LEFTRIGHT"
        public DCLeftRightPair[] GetLeftRightPair(string code)
        {
            try
            {
                // No rows give an empty array.
                return DB_PairCrosses.GetInstance().DB_GetLeftRightPair(code).ToList<DCLeftRightPair>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion
        #region "Get FTP Path"
        public DC_Global_Var Get_ImportFilePath(DC_Global_Var Obj_Global, string ProductName, string TemplateName, int strEntityID, string EventName, string LoginID)
        {
            // Both objects are built before the try, so an error while loading the template
            // settings propagates instead of producing the null return below.
            PelroRio_FTPFunction objFTPFunction = new PelroRio_FTPFunction();
            FinIQFTPTemplateDetails objTemplateDetails = new FinIQFTPTemplateDetails(TemplateName, strEntityID, ProductName, EventName);
            Core_Const.ProcessStatus intFTPStatus = Core_Const.ProcessStatus.PS_Unsuccessful;
            string strDecryptedPassword = "";
            try
            {
                // Sets up oLogger for this call; the finally block at the end writes through it.
                InitializeLogger("AUTO"); //Initializeng LogPath...

                // The processor is built from the template's FTP user name and stored password in
                // the Other crypto context, and Get_Decrypted_Val yields the plain password.
                PELRORIO_ED_PROCESSOR objEDFTPPassword = new PELRORIO_ED_PROCESSOR(PELRORIO_CRYPARAM_FACTORY.CreateKVPairObject(objTemplateDetails.FTPUserName, objTemplateDetails.FTPUserPassword, PelroRioCyptoContext.Other));
                strDecryptedPassword = objEDFTPPassword.Get_Decrypted_Val();

                // A blank decrypted value falls back to the stored password as it is;
                // EnableDebugLog decides only whether this is logged.
                if (strDecryptedPassword.Trim().Equals(""))
                {
                    strDecryptedPassword = objTemplateDetails.FTPUserPassword;
                    if (objTemplateDetails.EnableDebugLog)
                    {
                        oLogger.WriteLog(Core_Log.LogType.Error_log, "Remote server password not defined in INTMAP settings.");
                    }
                }

                intFTPStatus = objFTPFunction.GetFile(objTemplateDetails.LocalFolderName + "\\", objTemplateDetails.LocalFileName, objTemplateDetails.FTPTargetFolder + "\\", objTemplateDetails.FTPTargetFileName, "ftp://" + objTemplateDetails.FTPServerName, objTemplateDetails.FTPUserName, strDecryptedPassword, objTemplateDetails.PortNo + "\\");

                // A failed transfer is only logged: Obj_Global is still returned with
                // strImportFilePath unchanged. Any other status also leaves it unchanged and
                // writes no log line.
                if (intFTPStatus == Core_Const.ProcessStatus.PS_Unsuccessful)
                {
                    oLogger.WriteLog(Core_Log.LogType.Error_log, "Error occurred while reading file from FTP location.");
                }
                else if (intFTPStatus == Core_Const.ProcessStatus.PS_Successful)
                {
                    // The recorded path is the local folder and file name joined with a backslash,
                    // the place GetFile was given to store the file.
                    Obj_Global.strImportFilePath = objTemplateDetails.LocalFolderName + "\\" + objTemplateDetails.LocalFileName;

                    oLogger.WriteLog(Core_Log.LogType.Info_Log, "File read process from FTP is successful.");
                }

                return Obj_Global;
            }
            catch (Exception)
            {
                // Any exception inside the try gives null, so null means an error while a returned
                // object means success or a logged FTP failure.
                return null;
            }
            finally
            {
                // Runs on success, FTP failure and exception alike, closing the method's debug
                // trace.
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        #endregion
        #region "Delete Holiday Calendar based on TaskId"
        public bool DeleteHoliday(string ITaskId)
        {
            try
            {
                // The task ID goes to DBDeleteHoliday as a string; the bool is that call's result.
                return PelroRio.Services.MarketServices.DB.DB_PelroRioCalenderFunction.GetInstance().DBDeleteHoliday(ITaskId);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion
    }
}
