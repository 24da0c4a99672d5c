/*
 * Exposes holiday-calendar, currency-pair, date-lookup, audit-report and rate-set operations of
 * MarketSpreadEngine. Each call is forwarded to a data-layer object obtained through GetInstance
 * on DB_PelroRioCalenderFunction, DB_AssetDef, DB_Audit_Trail_Report or DB_RateSetMasterSetUp.
 * Read members receive a DataTable and map its rows into a data-contract array with the ToList
 * extension, while write and delete members return the data layer's bool unchanged. Most read
 * members turn a table with no rows into null, but several convert the table directly without that
 * check. All members wrap failures in PelroRioServiceException except the rate-set save and the
 * duplicate check, and none keeps state in this class, so each call stands alone.
 */
using System;
using System.Data;
using System.ServiceModel;
using System.Linq;
using PelroRio.Services.MarketServices.SpreadEngine.DB;
using PelroRio.Services.MarketServices.SpreadEngine.DataContract;
using PelroRio.Services.MarketServices.DataContract;
using PelroRio.DataContracts.Common;
using PelroRio.DataContracts.CVP;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;
using System.Data.SqlClient;

using DB_RateSetMasterSetUp = PelroRio.Services.MarketServices.DB.DB_RateSetMasterSetUp;

namespace PelroRio.Services.MarketServices.SpreadEngine
{
    public partial class MarketSpreadEngine : IMarketSpreadEngine
    {
        /// <summary>
        /// Passes the holiday rows, date range, currency, holiday type, user ID, host address and
        /// entity ID straight to DB_InsertUpdateHolidayCalander and returns its bool. Nothing is
        /// checked or changed here, so a null array or an end date earlier than the start date
        /// reaches the data layer exactly as the caller sent it.
        /// </summary>
        public bool GetInsertUpdateHolidayCalander_CalenderFunctions(
            DCHolidayCalendar[] array,
            DateTime strStartDate,
            DateTime strEndDate,
            string strCCy,
            string strHolidayType,
            string strUserID,
            string strCurrentHostIPAddress,
            long lngEntityID)
        {
            try
            {
                var DB = MarketServices.DB.DB_PelroRioCalenderFunction.GetInstance();
                return DB.DB_InsertUpdateHolidayCalander(array, strStartDate, strEndDate, strCCy, strHolidayType, strUserID, strCurrentHostIPAddress, lngEntityID);
            }
            catch (Exception ex)
            {
                // Every failure from the data layer is wrapped in PelroRioServiceException, so the
                // service contract only exposes that type to callers.
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Reads pair-day holidays for the date range, currency and holiday type and maps each row
        /// to DCFillPairDaysHoliday. There is no null or row-count check, so, unlike the combo
        /// fillers further down, a table with no rows is handed to the conversion rather than
        /// turned into null, and a null table ends in the catch block.
        /// </summary>
        public DCFillPairDaysHoliday[] FillPairDaysHoliday_CalenderFunctions(DateTime strStartDate, DateTime strEndDate, string strccy, string strHolidayType)
        {
            try
            {
                var DB = MarketServices.DB.DB_PelroRioCalenderFunction.GetInstance();
                DataTable _dt = DB.DB_FillPairDaysHoliday(strStartDate, strEndDate, strccy, strHolidayType);
                return _dt.ToList<DCFillPairDaysHoliday>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Hands the whole setup array to the data layer's check of the same name and returns its
        /// answer unchanged; how an existing value is detected, and what a null or empty array
        /// means, is decided there, not in this member.
        /// </summary>
        public bool IsValueExistPairHolidayDBName(DCHolidaySetup[] dt)
        {
            try
            {
                var DB = DB_PelroRioCalenderFunction.GetInstance();
                return DB.IsValueExistPairHolidayDBName(dt);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// The from and to dates arrive as strings and go through unparsed, so their format is
        /// whatever DB_ReadCurrencyDefinition expects. The rows are mapped to
        /// DCReadCurrencyDefinition with no empty-table check, so an empty result is not replaced
        /// by null.
        /// </summary>
        public DCReadCurrencyDefinition[] GetReadCurrencyDefinition_CalenderFunctions(string I_strFromDate, string I_strToDate, string Ccy_Pair)
        {
            try
            {
                var DB = MarketServices.DB.DB_PelroRioCalenderFunction.GetInstance();
                DataTable _dt = DB.DB_ReadCurrencyDefinition(I_strFromDate, I_strToDate, Ccy_Pair);
                return _dt.ToList<DCReadCurrencyDefinition>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// StrNowDate is optional; when the caller omits it, the parameter's default is forwarded
        /// like every other argument. EntityID is an int here while some other members take the
        /// entity as a long, so callers holding a long must narrow it. The bool from
        /// DB_InsertOrUpdateRecordCcyPair comes back untouched.
        /// </summary>
        public bool GetInsertOrUpdateRecordCcyPair(DC_InsertOrUpdateRecordCcyPair[] array, DateTime strStartDate, DateTime strEndDate, string UserID, string CurrentHostIPAddress, int EntityID, string strHolidayType, string StrCurrencyPair,string StrNowDate="")
        {
            try
            {
                var DB = DB_PelroRioCalenderFunction.GetInstance();
                return DB.DB_InsertOrUpdateRecordCcyPair(array, strStartDate, strEndDate, UserID, CurrentHostIPAddress, EntityID, strHolidayType, StrCurrencyPair,StrNowDate);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Audit-trail rows for a currency pair and a string date range are mapped to
        /// DCGetHolidayDefAuditTrailInfo. As with the other direct mappers, no row is filtered and
        /// an empty result is passed through the conversion instead of becoming null.
        /// </summary>
        public DCGetHolidayDefAuditTrailInfo[] GetHolidayDefAuditTrailInfo_CalenderFunctions(string I_strFromDate, string I_strToDate, string Ccy_Pair)
        {
            try
            {
                var DB = DB_PelroRioCalenderFunction.GetInstance();
                DataTable _dt = DB.DB_GetHolidayDefAuditTrailInfo(I_strFromDate, I_strToDate, Ccy_Pair);
                return _dt.ToList<DCGetHolidayDefAuditTrailInfo>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }


        /// <summary>
        /// Runs the same data-layer query, with the same three arguments, as
        /// GetReadCurrencyDefinition_CalenderFunctions but maps the rows to
        /// DCReadHolidayDefinitionDetailsCcyPair. The two members return one result set in two
        /// contract shapes, so a column change in DB_ReadCurrencyDefinition affects both.
        /// </summary>
        public DCReadHolidayDefinitionDetailsCcyPair[] DB_ReadCurrencyDefinition(string I_strFromDate, string I_strToDate, string Ccy_Pair)
        {
            try
            {
                var DB = MarketServices.DB.DB_PelroRioCalenderFunction.GetInstance();
                DataTable _dt = DB.DB_ReadCurrencyDefinition(I_strFromDate, I_strToDate, Ccy_Pair);
                return _dt.ToList<DCReadHolidayDefinitionDetailsCcyPair>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        #region CalenderFunctions-FillCurrencyCombo-21-Dec-2012
        /// <summary>
        /// CalenderFunctions
        /// 15-Dec-2012
        /// FillCurrencyCombo
        /// </summary>
        public DCFillCurrencyCbo[] FillCurrencyCombo_CalenderFunctions()
        {
            try
            {
                // Rows is read with no null guard, so a null table from FillCurrencyCombo lands in
                // the catch block and surfaces as PelroRioServiceException. A table with zero rows
                // returns null, so callers must be ready for null rather than an empty array.
                DataTable dtResult = null;
                DB_PelroRioCalenderFunction fillcombo = DB_PelroRioCalenderFunction.GetInstance();                
                dtResult = fillcombo.FillCurrencyCombo();
                if (dtResult.Rows.Count > 0)
                {                    
                    return dtResult.ToList<DCFillCurrencyCbo>().ToArray();                    
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion CalenderFunctions-FillCurrencyCombo-21-Dec-2012

        #region Holiday Def-FillCCY-01-Feb-2013
        /// <summary>
        /// 01-Feb-2013
        ///fetch currency for currency cmbo of holiday def screen
        /// </summary>
        public CVPair[] FillCurrencyCombo_HolidayDef()
        {
            try
            {
                // Here both a null table and a table with zero rows give null, so a caller cannot
                // tell a missing result from an empty one; only a table that has at least one row
                // is mapped to CVPair items.
                DataTable dtResult = null;                
                DB_PelroRioCalenderFunction fillcombo = DB_PelroRioCalenderFunction.GetInstance();
                dtResult = fillcombo.FillCurrencyCombo_HolidayDef();              
                if (dtResult == null) { return null; }
                if (dtResult.Rows.Count > 0)
                {                
                    return dtResult.ToList<CVPair>().ToArray();
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public CVPair[] FillCurrency_HolidayDef()
        {
            try
            {
                // Follows the same null and zero-row rules as FillCurrencyCombo_HolidayDef but
                // reads FillCurrency_HolidayDef, whose columns are mapped into CVPair by the
                // ToList extension.
                DataTable dtResult = null;
                DB_PelroRioCalenderFunction fillcombo = DB_PelroRioCalenderFunction.GetInstance();
                dtResult = fillcombo.FillCurrency_HolidayDef();
               
                if (dtResult == null) { return null; }
                if (dtResult.Rows.Count > 0)
                {                    
                    return dtResult.ToList<CVPair>().ToArray();
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion

        public CVPair[] FillExchange_HolidayDef()
        {
            try
            {
                // Exchange entries follow the same pattern: null or zero rows give null, and any
                // other table is converted to CVPair.
                DataTable dtResult = null;
                DB_PelroRioCalenderFunction fillcombo = DB_PelroRioCalenderFunction.GetInstance();
                dtResult = fillcombo.FillExchange_HolidayDef();

                if (dtResult == null) { return null; }
                if (dtResult.Rows.Count > 0)
                {
                    return dtResult.ToList<CVPair>().ToArray();
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public CVPair[] getMarketType()        {
            try
            {
                // Reads from DB_AssetDef instead of the calendar data class; the null and zero-row
                // handling matches the combo fillers, so an empty market-type list reaches the
                // caller as null.
                DataTable dtResult = null;
                DB_AssetDef  ASsetDef = DB_AssetDef.GetInstance();
                dtResult = ASsetDef.DB_getMarketType();

                if (dtResult == null) { return null; }
                if (dtResult.Rows.Count > 0)
                {
                    return dtResult.ToList<CVPair>().ToArray();
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public CVPair[] getAssetType()
        {
            try
            {
                // Mirrors getMarketType with DB_getAssetType as the source, including returning
                // null both for a null table and for a table with no rows.
                DataTable dtResult = null;
                DB_AssetDef ASsetDef = DB_AssetDef.GetInstance();
                dtResult = ASsetDef.DB_getAssetType();

                if (dtResult == null) { return null; }
                if (dtResult.Rows.Count > 0)
                {
                    return dtResult.ToList<CVPair>().ToArray();
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }


        /// <summary>
        /// 06-Feb-2013
        /// to fetch Holiday_Name from tabel HolidayCalendar
        /// </summary>
        public CVPair[] FillHolidayCombo_PairHoliday()
        {
            try
            {
                // Holiday names for the pair-holiday combo come from FillHolidayCombo_PairHoliday;
                // null and zero rows both yield null, anything else is mapped to CVPair.
                DataTable dtResult = null;
                DB_PelroRioCalenderFunction fillcombo = DB_PelroRioCalenderFunction.GetInstance();
                dtResult = fillcombo.FillHolidayCombo_PairHoliday();
                if (dtResult == null) { return null; }
                if (dtResult.Rows.Count > 0)
                {
                    return dtResult.ToList<CVPair>().ToArray();
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// 08-Feb-2013
        /// To add or update DB
        /// </summary>
        public bool DB_UpdateInsertHolSetup(string GlobalServerDate, int EntityID, string strUserID, string strCurrentHostIPAddress, bool blnCheck_IU, DCHolidaySetup[] dt)
        {
            try
            {                
                // GlobalServerDate, EntityID, the caller fields, blnCheck_IU and the setup array
                // are passed on unchanged. This member adds only the exception wrapping, so what
                // blnCheck_IU selects and how the array is written are settled inside
                // DB_UpdateInsertHolSetup.
                DB_PelroRioCalenderFunction Updprm = DB_PelroRioCalenderFunction.GetInstance();                
                return Updprm.DB_UpdateInsertHolSetup(GlobalServerDate, EntityID, strUserID, strCurrentHostIPAddress, blnCheck_IU, dt);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// 08-Feb-2013
        ///to delete record from PairHoliday setup by using PairHolId
        /// </summary> 
        /// <param name="strCurrentHostIPAddress">IP address </param>
        /// <param name="strUserID">login name</param>
        /// <param name="EntityID">RENNONIX_Entity_ID</param>
        /// <param name="PairHolId">CP_ID</param>
        public bool DB_DeletePairHolidaySetup(string strCurrentHostIPAddress, string strUserID, int EntityID, string PairHolId)
        {
            try
            {                
                // PairHolId is a string and is not validated here; the identifier and the caller's
                // host address, user and entity go to the data layer in a single call, and its
                // bool is returned as is.
                var DB = DB_PelroRioCalenderFunction.GetInstance();
                return DB.DB_DeletePairHolidaySetup(strCurrentHostIPAddress, strUserID, EntityID, PairHolId);
            }
            catch (Exception ex)
            {                
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// 5-Feb-2013
        /// ADD #Pair and select CcyPair
        /// </summary>
        public CVPair[] FillCCY_ANYControl()
        {
            try
            {
                // The result of FillCCY_ANYControl is guarded against both null and zero rows,
                // returning null in either case and a CVPair array otherwise.
                DataTable dtResult = null;
                DB_PelroRioCalenderFunction fillcombo = DB_PelroRioCalenderFunction.GetInstance();
                dtResult = fillcombo.FillCCY_ANYControl();               
                if (dtResult == null) { return null; }
                if (dtResult.Rows.Count > 0)
                {
                    return dtResult.ToList<CVPair>().ToArray();
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// 5-Feb-2013
        ///to fetch  cP2 Key and Val
        /// </summary>
        public CVPair[] FillANY_CCYControl()
        {
            // Reads FillANY_CCYControl and maps any rows it returns into CVPair items; a table
            // with zero rows gives null.
            try
            {
                DataTable dtResult = null;
                DB_PelroRioCalenderFunction fillcombo = DB_PelroRioCalenderFunction.GetInstance();
                dtResult = fillcombo.FillANY_CCYControl();
                // Only the row count is checked, so a null table fails on dereference and the
                // caller gets a PelroRioServiceException rather than null.
                if (dtResult.Rows.Count > 0)
                {                 
                    return dtResult.ToList<CVPair>().ToArray();
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// 12-Feb-2013
        /// to fetch values from HolidayCalendar table
        /// </summary>
        public DCCurrencyPairControl[] FillCurrencyPairControl()
        {
            try
            {
                // Maps rows to DCCurrencyPairControl rather than CVPair. Like FillANY_CCYControl
                // it reads Rows with no null guard, so a null table becomes
                // PelroRioServiceException and zero rows give null.
                DataTable dtResult = null;
                DB_PelroRioCalenderFunction fillcombo = DB_PelroRioCalenderFunction.GetInstance();
                dtResult = fillcombo.FillCurrencyPairControl();                
                if (dtResult.Rows.Count > 0)
                {                    
                    return dtResult.ToList<DCCurrencyPairControl>().ToArray();
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// 15-Feb-2013
        /// To check sysdefine currency values
        /// </summary>
        public DCGet_ChecksystemdefineCcy[] Get_ChecksystemdefineCcy()
        {
            try
            {
                // System-defined currency rows are mapped to DCGet_ChecksystemdefineCcy only when
                // the table exists and has at least one row; otherwise null is returned.
                DataTable dtResult = null;               
                DB_PelroRioCalenderFunction fillcombo = DB_PelroRioCalenderFunction.GetInstance();
                dtResult = fillcombo.Get_ChecksystemdefineCcy();
                
                if (dtResult == null) { return null; }
                if (dtResult.Rows.Count > 0)
                {                   
                    return dtResult.ToList<DCGet_ChecksystemdefineCcy>().ToArray();
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public CVPair[] DB_AssetCcy(int I_RENNONIX_Entity_ID)
        {
            // The entity ID is forwarded as given. Only Rows.Count is tested, so an entity with no
            // rows returns null, while a null table goes to the catch block and is wrapped.
            try
            {
                DataTable dtResult = null;
                var DB = DB_PelroRioCalenderFunction.GetInstance();
                dtResult = DB.DB_AssetCcy(I_RENNONIX_Entity_ID);               
                if (dtResult.Rows.Count > 0)
                {
                    return dtResult.ToList<CVPair>().ToArray();
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        #region Holiday DEF-Holiday import Data from Excel Sheet--Audit Trail-28-Feb-2013

        /// <summary>
        /// Holiday import Data from Excel Sheet
        /// 26-feb-2013
        /// </summary>        
        /// <param name="CurrentHostIPAddress">IPAddress</param>
        /// <param name="UserID">login name</param>
        /// <param name="strServerDate">currentserverdate</param>        
        /// <param name="ID">HolidayCalendar.ID</param>
        /// <param name="StrIUDType">INSERT:/UPDATE:/"</param>
        /// <param name="Old_New_Flag">O=Old/N=New</param>
        public bool Holiday_Import_AuditTrail(string CurrentHostIPAddress, string UserID, string strServerDate, string ID, string StrIUDType, string Old_New_Flag)
        {
            // All six strings are forwarded unchecked to DB_Holiday_Import_AuditTrail, so a
            // StrIUDType or Old_New_Flag value outside the documented set is not rejected by this
            // member and is left for the data layer to handle.
            try
            {
                DB_PelroRioCalenderFunction dbh = DB_PelroRioCalenderFunction.GetInstance();                
                return dbh.DB_Holiday_Import_AuditTrail(CurrentHostIPAddress, UserID, strServerDate, ID, StrIUDType, Old_New_Flag);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion Holiday DEF-Holiday import Data from Excel Sheet--Audit Trail

        #region Empty and Insert DateLookUp--28-Nov-2012
        /// <summary>
        /// Empty and Insert DateLookUp
        /// 20-dec-2012
        /// </summary>        
        public bool DB_Delete_DateLookUp(string CurrentHostIPAddress, DC_InsetUpdateDateLookup[] structDB)
        {
            // Takes the same DC_InsetUpdateDateLookup array type as DB_InsetUpdateDateLookup, but
            // with the host address first. Nothing in this class sequences the two members, so
            // each call is independent and any combined effect depends on how callers invoke them.
            try
            {

                DB_PelroRioCalenderFunction fillcombo = DB_PelroRioCalenderFunction.GetInstance();                
                return fillcombo.DB_Delete_DateLookUp(CurrentHostIPAddress, structDB);
                
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// DB_InsetUpdateDateLookup
        /// 17-Nov-2012
        /// DateLookUp Setup
        /// </summary>        
        public bool DB_InsetUpdateDateLookup(DC_InsetUpdateDateLookup[] dgvDataLookUp, string CurrentHostIPAddress)
        {
            // The argument order differs from DB_Delete_DateLookUp: the rows come first and the
            // host address second, so swapping the two members at a call site does not compile
            // rather than silently misrouting values.
            try
            {
                DB_PelroRioCalenderFunction fillcombo = DB_PelroRioCalenderFunction.GetInstance();                
                return fillcombo.DB_InsetUpdateDateLookup(dgvDataLookUp, CurrentHostIPAddress);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion

        #region Holiday Def-Read-Definition_date-April-2013
        public DCReadDefinitionData[] Get_ReadDefinitionData(string Holidaytype, string I_strFromDate, string I_strToDate, string I_strCcy)
        {
            try
            {
                // GetInstance and the query are chained in one expression. Holiday type, the two
                // date strings and the currency go through unparsed, and the rows are mapped to
                // DCReadDefinitionData without an empty-table check.
                DataTable _dt = DB_PelroRioCalenderFunction.GetInstance().DB_ReadDefinitionData(Holidaytype, I_strFromDate, I_strToDate, I_strCcy);
                return _dt.ToList<DCReadDefinitionData>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion

        #region Read_holiday_data --26-April-2013
        public DCRead_HolidayData[] Read_HolidayData()
        {
            try
            {
                DataTable dtResult = null;

                // Takes no filter, so the entire result of DB_Read_HolidayData is mapped into one
                // array; zero rows give null, and a null table is wrapped through the catch block.
                dtResult = DB_PelroRioCalenderFunction.GetInstance().DB_Read_HolidayData();
                if (dtResult.Rows.Count > 0)
                {
                    return dtResult.ToList<DCRead_HolidayData>().ToArray();
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public DCRead_HolidayDataPagging[] Read_HolidayDataPaging(int RowsPerPage, int PageNumber)
        {
            try
            {
                DataTable dtResult = null;

                // RowsPerPage and PageNumber are not range-checked here. For example, RowsPerPage
                // 50 with PageNumber 3 is passed exactly so, and which rows that selects, whether
                // pages count from 0 or 1, and what zero or negative values do are all decided by
                // DB_Read_HolidayDataPaging.
                dtResult = DB_PelroRioCalenderFunction.GetInstance().DB_Read_HolidayDataPaging(RowsPerPage, PageNumber);
                if (dtResult.Rows.Count > 0)
                {
                    return dtResult.ToList<DCRead_HolidayDataPagging>().ToArray();
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion


        #region Holiday Def-Read_holiday_data-Holiday-ManualEntry-Update
        /// <summary>
        /// 10-April-2013
        /// to update Holiday calender From HOliday_import_data
        /// </summary>
        public bool UpdateHolidayCalender(string Holiday_Name, string Holiday_Type, string Misc,
                                           string Holiday_Ccy, string holiday_date)
        {
            try
            {
                // Every field, including holiday_date, is a string and is forwarded unparsed, so
                // date format and the choice of row to update are handled by
                // DB_Update_HolidayCalender; this member only returns its bool or wraps a failure.
                return DB_PelroRioCalenderFunction.GetInstance().DB_Update_HolidayCalender(Holiday_Name, Holiday_Type, Misc, Holiday_Ccy, holiday_date);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion

        #region Holiday Def-Read_holiday_data-Holiday-ManualEntry-Update-Delete-Select ID

        public CVPair[] SelectIDHolidayCalender()
        {
            try
            {
                DataTable dtResult = null;
                // Calls the parameterless DB_SelectID_HolidayCalender overload and maps to CVPair;
                // the two-argument overload is used by the DB_SelectID_HolidayCalender member
                // below, which returns a different contract type.
                dtResult = DB_PelroRioCalenderFunction.GetInstance().DB_SelectID_HolidayCalender();
           
                if (dtResult == null) { return null; }
                if (dtResult.Rows.Count > 0)
                {                  
                    return dtResult.ToList<CVPair>().ToArray();
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion

        #region Holiday Def-Read_holiday_data-Holiday-ManualEntry-Existingdata-&-Select ID

        /// <summary>
        /// Holiday Def-Read_holiday_data-Holiday-ManualEntry-Existingdata-&amp;-Select
        /// 12-April-2013
        /// </summary>
        public DCSelectIDHolidayCalender[] DB_SelectID_HolidayCalender(string holidayCcy, string holidayDate)
        {
            try
            {
                DataTable dtResult = null;
                // Looks up by currency and date string through the two-argument overload and maps
                // to DCSelectIDHolidayCalender. There is no null guard, and zero rows give null.
                // The array type matches what Delete_HolidayCalender_ImportDataFromExcel_By_SP
                // accepts.
                dtResult = DB_PelroRioCalenderFunction.GetInstance().DB_SelectID_HolidayCalender(holidayCcy, holidayDate);
                if (dtResult.Rows.Count > 0)
                {                    
                    return dtResult.ToList<DCSelectIDHolidayCalender>().ToArray();
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion

        #region HolidayCalender-manual-entry-Holiday-ManualEntry-New-22-Apr-2013
        public bool Insert_HolidayCalender(string holidayCcy, string holidaydate, string holidayName, string Misc,
                                                    string holidayType, bool IsIdentitySet)
        {            
            try
            {               
                // IsIdentitySet is forwarded with the other string fields; how it changes the
                // insert is decided by DB_Insert_HolidayCalender, and this member only returns
                // that bool or wraps a failure.
                return DB_PelroRioCalenderFunction.GetInstance().DB_Insert_HolidayCalender(holidayCcy, holidaydate, holidayName, Misc, holidayType, IsIdentitySet);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion manual entry-Holiday-ManualEntry-New-22-Apr-2013

        #region Holiday calender delete using ID

        /// <summary>
        /// 10-Apr-2013
        /// To delete holiday calender using 
        /// HolidayCalendar.ID
        /// </summary>
        /// <param name="ID"></param>
        public bool Delete_HolidayCalender_ImportDataFromExcel(string ID, string strHolidayType)
        {
            try
            {
                // Deletes by a single ID string together with strHolidayType, whereas the _By_SP
                // variant below takes an array of DCSelectIDHolidayCalender entries instead.
                return DB_PelroRioCalenderFunction.GetInstance().DB_Delete_HolidayCalender_ImportDataFromExcel(ID, strHolidayType);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// 02-04-2010
        /// To delete holiday calender using 
        /// HolidayCalendar.ID
        /// </summary>
        public bool Delete_HolidayCalender_ImportDataFromExcel_By_SP(DCSelectIDHolidayCalender[] _oDB_SelectIDHolidayCalender)
        {
            DataTable dtResult = null;
            // The conversion to a DataTable runs before the try block, so an exception thrown
            // while converting escapes unwrapped instead of becoming a PelroRioServiceException.
            dtResult=_oDB_SelectIDHolidayCalender.ToDataTable();
            try
            {
                // The data layer receives the DataTable built from the array, not the contract
                // objects themselves, and its bool is returned unchanged.
                return DB_PelroRioCalenderFunction.GetInstance().DB_Delete_HolidayCalender_ImportDataFromExcel_By_SP(dtResult);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion

        #region 10-Apr-2013
        /// <summary>
        /// To select HolidayCalender.ID
        /// </summary>
        public CVPair[] SelectID_HolidayCalende_ImportDataFromExcel()
        {
            try
            {
                DataTable dtResult = null;
                // Only Rows.Count is tested, so a null table becomes PelroRioServiceException;
                // zero rows give null and any other table is mapped to CVPair.
                dtResult = DB_PelroRioCalenderFunction.GetInstance().DB_SelectID_HolidayCalende_ImportDataFromExcel();
                if (dtResult.Rows.Count > 0)
                {                    
                    return dtResult.ToList<CVPair>().ToArray();
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion

        #region 02-may-2013
        /// <summary>
        /// Fetch ccyTable result of check when Entered date is of less than today's date
        /// </summary>        
        public CVPair[] DB_GetCcyTableOnDate(string checkDate)
        {
            try
            {
                DataTable dtResult = null;              
                // checkDate is a string passed through unparsed; a table with zero rows gives null
                // and a null table is wrapped through the catch block.
                dtResult = DB_PelroRioCalenderFunction.GetInstance().DB_GetCcyTableOnDate(checkDate);
                if (dtResult.Rows.Count > 0)
                {                    
                    return dtResult.ToList<CVPair>().ToArray();
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion


        #region Holiday Calender Delete

        /// <summary>
        /// Holiday Calender-Delete-etc-CalenderFunctions
        /// 12-Nov-2012        
        /// </summary>
        public bool Delete_HolidayCalender()
        {
            try
            {                
                // Takes no arguments, so which holiday rows Delete_HolidayCalender removes is
                // fixed inside the data layer; this member returns that bool or wraps a failure.
                return DB_PelroRioCalenderFunction.GetInstance().Delete_HolidayCalender();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion

        /// <summary>
        /// method returns list of all user of a entity for combo
        /// Parameters:long I_EntityId
        /// 05-06-2013
        /// </summary>
        public CVPair[] DB_Get_Entity_Logins(long I_EntityId)
        {
            try
            {
                DataTable dtResult = null;
                // Uses DB_Audit_Trail_Report rather than the calendar data class; an entity whose
                // query yields no rows, or a null table, both give null.
                var auditTrailReport = DB_Audit_Trail_Report.GetInstance();
                dtResult = auditTrailReport.DB_Get_Entity_Logins(I_EntityId);
                if (dtResult == null) { return null; }
                if (dtResult.Rows.Count > 0)
                {
                 
                    return dtResult.ToList<CVPair>().ToArray();
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }//end of DB_Get_Entity_Logins

        /// <summary>
        /// Method populates datagrid  for Rates_Yeild_Curve_Rpt report Grid
        /// 05-06-2013
        /// </summary>
        public DCRates_Yeild_Curve_Rpt[] DB_Rates_Yeild_Curve_Rpt(string I_Type, long I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
        {
            try
            {
                DataTable dtResult = null;
                var auditTrailReport = DB_Audit_Trail_Report.GetInstance();
                // The ten filter arguments go positionally, in the same order, to the data layer.
                // The four report members here share that signature, so swapping two bool flags at
                // a call site still compiles and changes the filter. Null or zero rows give null.
                dtResult = auditTrailReport.DB_Rates_Yeild_Curve_Rpt(I_Type, I_lngEntity, I_strLogin, I_From_Date, I_To_Date, I_blnDateFlag, I_blnInsertFlag, I_blnDeleteFlag, I_blnUpdateOldFlag, I_blnUpdateNewFlag);
                if (dtResult == null) { return null; }
                if (dtResult.Rows.Count > 0)
                {
                    
                    return dtResult.ToList<DCRates_Yeild_Curve_Rpt>().ToArray();
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }//end of DB_Rates_Yeild_Curve_Rpt

        /// <summary>
        ///Method populates datagrid  for Rates_Spot_Bid_Ask_Rpt report Grid
        /// 05-06-2013
        /// </summary>
        public DCRates_Spot_Bid_Ask_Rpt[] DB_Rates_Spot_Bid_Ask_Rpt(string I_Type, long I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
        {
            try
            {
                DataTable dtResult = null;
                var auditTrailReport = DB_Audit_Trail_Report.GetInstance();
                // Same signature and null and zero-row checks as DB_Rates_Yeild_Curve_Rpt; only
                // the report query and the row type DCRates_Spot_Bid_Ask_Rpt differ.
                dtResult = auditTrailReport.DB_Rates_Spot_Bid_Ask_Rpt(I_Type, I_lngEntity, I_strLogin, I_From_Date, I_To_Date, I_blnDateFlag, I_blnInsertFlag, I_blnDeleteFlag, I_blnUpdateOldFlag, I_blnUpdateNewFlag);
                if (dtResult == null) { return null; }
                if (dtResult.Rows.Count > 0)
                {
                    
                    return dtResult.ToList<DCRates_Spot_Bid_Ask_Rpt>().ToArray();
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }//end of DB_Rates_Spot_Bid_Ask_Rpt

        /// <summary>
        ///Method populates datagrid  for AssetDef_Rpt report Grid
        /// 06-06-2013
        /// </summary>
        public DCAssetDef_Rpt[] DB_AssetDef_Rpt(string I_Type, long I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
        {
            try
            {
                DataTable dtResult = null;
                var auditTrailReport = DB_Audit_Trail_Report.GetInstance();
                // Same flow as the other report members, reading DB_AssetDef_Rpt and mapping to
                // DCAssetDef_Rpt.
                dtResult = auditTrailReport.DB_AssetDef_Rpt(I_Type, I_lngEntity, I_strLogin, I_From_Date, I_To_Date, I_blnDateFlag, I_blnInsertFlag, I_blnDeleteFlag, I_blnUpdateOldFlag, I_blnUpdateNewFlag);
                if (dtResult == null) { return null; }
                if (dtResult.Rows.Count > 0)
                {
                    
                    return dtResult.ToList<DCAssetDef_Rpt>().ToArray();
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }


        /// <summary>
        /// Method populates datagrid  for CrossDef_Rpt report Grid
        /// 05-06-2013
        /// </summary>
        public DCCrossDef_Rpt[] DB_CrossDef_Rpt(string I_Type, long I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
        {
            try
            {
                DataTable dtResult = null;
                var auditTrailReport = DB_Audit_Trail_Report.GetInstance();
                // Same flow again, with DB_CrossDef_Rpt as the query and DCCrossDef_Rpt as the row
                // type.
                dtResult = auditTrailReport.DB_CrossDef_Rpt(I_Type, I_lngEntity, I_strLogin, I_From_Date, I_To_Date, I_blnDateFlag, I_blnInsertFlag, I_blnDeleteFlag, I_blnUpdateOldFlag, I_blnUpdateNewFlag);
                if (dtResult == null) { return null; }
                if (dtResult.Rows.Count > 0)
                {
                    
                    return dtResult.ToList<DCCrossDef_Rpt>().ToArray();
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

		#region "RateSetMaster Setup"
        /// <summary>
        /// I_str1, I_str2 and RSID are forwarded in that order. Only a null table returns null; a
        /// table with no rows is still converted, so this member does not turn an empty result into
        /// null the way the combo fillers do.
        /// </summary>
        public DCFXRateSetMaster[] DB_Get_FX_Rateset_Master_Data(string I_str1, string I_str2, string RSID)
        {
            try
            {
                DataTable _dt;  DCFXRateSetMaster[] _i =null;
                // DB_RateSetMasterSetUp is the file's using alias for the MarketServices.DB type,
                // so the name refers to that class even though the SpreadEngine.DB namespace is
                // also imported.
                _dt = DB_RateSetMasterSetUp.GetInstance().DB_Get_FX_Rateset_Master_Data(I_str1, I_str2,RSID);
				if (_dt == null) 
				{             
					return null;         
				}
                 _i =_dt.ToList<DCFXRateSetMaster>().ToArray() ;
		
                return _i;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }//end of function DB_Get_FX_Rateset_Master_Data

        public bool DB_Save_FX_Rateset_Master(DCRateSetMaster[] I_UdtFX_Rateset_Master, string strUserID, string StrCurrentHostIPAddress)
        {
		  try
          {
                // The rate-set rows, user ID and host address go to DB_Save_FX_Rateset_Master and
                // its bool is returned. This member does not call ChkDuplicate, so a caller
                // wanting that check must invoke it separately before saving.
                return DB_RateSetMasterSetUp.GetInstance().DB_Save_FX_Rateset_Master(I_UdtFX_Rateset_Master, strUserID, StrCurrentHostIPAddress);
          }
		  catch (Exception ex)
          {
               // Unlike the other members, a failure here reaches the client as a plain
               // FaultException whose reason is only the innermost exception's message, not a
               // PelroRioServiceException.
               throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
          }
        }

        public bool ChkDuplicate(string RateSetName, string Rate_ID)
        {
            try
            {
                // The rate-set name and Rate_ID are forwarded to DB_CHKDuplicate and its bool is
                // returned unchanged; what a true result means is decided by that method.
                return DB_RateSetMasterSetUp.GetInstance().DB_CHKDuplicate(RateSetName, Rate_ID);
            }
            catch (Exception ex)
            {
                // The exception is rethrown as it is, without being wrapped in
                // PelroRioServiceException, so callers of this member see the data layer's own
                // exception type.
                throw ex;
            }
        }

		#endregion




    }
}
