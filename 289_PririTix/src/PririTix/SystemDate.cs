/*
 * Implements ISystemDate by forwarding system-state, entity and trade-date calls to a data-layer
 * DB_Date object. Each public method creates a new DB_Date and stores it in the shared odb field.
 * Where the data layer returns a sequence, the method copies it into an array. Exceptions are
 * caught and thrown again from the catch block. AddWorkingDay_MIDENO is the only method with logic
 * of its own: it steps through calendar days and asks CheckHoliday whether each one is a holiday.
 * CheckHoliday queries odb without assigning it, so odb must already be set by the calling method.
 */
using System;
using System.Data;
using System.Linq;
using PelroRio.NDLib.Core;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.NDLib.Core.Com;
using System.ServiceModel;

namespace PririTix
{
    public class SystemDate : ISystemDate
    {
        #region "Date related"
        

        /// <summary>
        /// Every public method overwrites this field. CheckHoliday uses whichever DB_Date the
        /// latest call on this instance created.
        /// </summary>
        private PelroRio.DB_Provider.SystemDate.DB_Date odb;
        /// <summary>
        /// ToList followed by ToArray enumerates the data layer's result inside the try block. Any
        /// error raised while reading the rows therefore reaches the catch here.
        /// </summary>
        public PelroRio.Datacontract.SystemDate.System_State_Details[] DB_Get_System_State_Details()
        {
            DataTable dt = new DataTable("System_State");
            odb = new PelroRio.DB_Provider.SystemDate.DB_Date();
            try
            {

                return odb.DB_Get_System_State_Details().ToList<PelroRio.Datacontract.SystemDate.System_State_Details>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Passes strUserID unchanged to the data layer and copies the returned entity rows into an
        /// array.
        /// </summary>
        public PelroRio.Datacontract.SystemDate.Entity_Detail[] DB_Get_Entity_Details(string strUserID)
        {
            DataTable dt = new DataTable("Entity");
            odb = new PelroRio.DB_Provider.SystemDate.DB_Date();
            try
            {

                return odb.DB_Get_Entity_Details(strUserID).ToList<PelroRio.Datacontract.SystemDate.Entity_Detail>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// The offset travels as text and is not parsed here. The data layer's string is returned
        /// as is.
        /// </summary>
        public string Get_pelrorio_trade_date_updatedat(string strEntityID, string I_strOffSet)
        {
            odb = new PelroRio.DB_Provider.SystemDate.DB_Date();
            try
            {
                return odb.Get_pelrorio_trade_date_updatedat(strEntityID, I_strOffSet);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// All four date arguments are strings handed on untouched, so their format must suit
        /// DB_Date. The result is materialised into an array of Dates.
        /// </summary>
        public PelroRio.Datacontract.SystemDate.Dates[] DB_Get_BusinessDate_OffSet(string strEntityID, string strBusinessDate, string strPreviousDate, string strLocalDateTime)
        {
            odb = new PelroRio.DB_Provider.SystemDate.DB_Date();
            DataTable dt = new DataTable();
            try
            {
                return odb.DB_Get_BusinessDate_OffSet(strEntityID, strBusinessDate, strPreviousDate, strLocalDateTime).ToList<PelroRio.Datacontract.SystemDate.Dates>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }


        }
        /// <summary>
        /// Takes no input and copies the data layer's trading-time rows into an array.
        /// </summary>
        public PelroRio.Datacontract.SystemDate.Get_trading_time[] DB_get_trading_time()
        {
            odb = new PelroRio.DB_Provider.SystemDate.DB_Date();
            DataTable dt = new DataTable();
            try
            {
                return odb.DB_get_trading_time().ToList<PelroRio.Datacontract.SystemDate.Get_trading_time>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The returned bool comes straight from the data layer. strActiveYN and the other
        /// arguments are not checked here.
        /// </summary>
        public bool DB_update_Entity_System_State(string strActiveYN, long lngEntityId, string strEntityName, string strUserID)
        {
            odb = new PelroRio.DB_Provider.SystemDate.DB_Date();
            try
            {
                return odb.DB_update_Entity_System_State(strActiveYN, lngEntityId, strEntityName, strUserID);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Forwards all seven arguments in the same order. Day counts and flags arrive as strings
        /// and are not validated in this method.
        /// </summary>
        public bool DB_InsertUpdate_PelroRio_Trade_Date(long I_lngEntityId, string I_strUpdateTradeDateDays, string I_strAutoVerifyBusinessDateRollover, string iNextTradeDateUpdateDays, string sPreviousTradeDate, string sAuditTrailFlag, string strUserID)
        {
            odb = new PelroRio.DB_Provider.SystemDate.DB_Date();
            try
            {
                return odb.DB_InsertUpdate_PelroRio_Trade_Date(I_lngEntityId, I_strUpdateTradeDateDays, I_strAutoVerifyBusinessDateRollover, iNextTradeDateUpdateDays, sPreviousTradeDate, sAuditTrailFlag, strUserID);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// The rollover time is passed as a string and the data layer's bool is returned unchanged.
        /// </summary>
        public bool db_update_Next_Local_Rollover_Time(long I_lngEntityId, string I_strNext_Local_Rollover_Time)
        {
            odb = new PelroRio.DB_Provider.SystemDate.DB_Date();
            try
            {
                return odb.db_update_Next_Local_Rollover_Time(I_lngEntityId, I_strNext_Local_Rollover_Time);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// To  udpate Locking status
        /// </summary>
        /// <param name="sAppUser"></param>
        /// <param name="strIPAddress"></param>
        /// <returns></returns>
        public bool db_update_lock_status(string sAppUser, string strIPAddress)
        {
            odb = new PelroRio.DB_Provider.SystemDate.DB_Date();
            try
            {

                return odb.db_update_lock_status(sAppUser, strIPAddress);

            }
            catch (Exception sqlEx)
            {
                throw sqlEx;
            }
        }

        /// <summary>
        /// Same shape as DB_Get_BusinessDate_OffSet, but routed to the data layer's _Parameter
        /// variant.
        /// </summary>
        public PelroRio.Datacontract.SystemDate.Dates[] DB_Get_BusinessDate_OffSet_Parameter(string strEntityID, string strBusinessDate, string strPreviousDate, string strLocalDateTime)
        {
            odb = new PelroRio.DB_Provider.SystemDate.DB_Date();
            DataTable dt = new DataTable();
            try
            {
                return odb.DB_Get_BusinessDate_OffSet_Parameter(strEntityID, strBusinessDate, strPreviousDate, strLocalDateTime).ToList<PelroRio.Datacontract.SystemDate.Dates>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }


        }
        /// <summary>
        /// Matches DB_InsertUpdate_PelroRio_Trade_Date, with Global_Business_Date appended as the
        /// final argument.
        /// </summary>
        public bool DB_InsertUpdate_PelroRio_Trade_Date_Parameter(long I_lngEntityId, string I_strUpdateTradeDateDays, string I_strAutoVerifyBusinessDateRollover, string iNextTradeDateUpdateDays, string sPreviousTradeDate, string sAuditTrailFlag, string strUserID, string Global_Business_Date)
        {
            odb = new PelroRio.DB_Provider.SystemDate.DB_Date();
            try
            {
                return odb.DB_InsertUpdate_PelroRio_Trade_Date_Parameter(I_lngEntityId, I_strUpdateTradeDateDays, I_strAutoVerifyBusinessDateRollover, iNextTradeDateUpdateDays, sPreviousTradeDate, sAuditTrailFlag, strUserID, Global_Business_Date);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Moves from strInputDate by lngDaysToAdd working days, forwards when positive and
        /// backwards when negative, and returns the date formatted by Core_Date.PelroRioDateTime.
        /// Example with +2 from Monday when Tuesday is a holiday: step 1 lands on Tuesday, and the
        /// recursive call moves on to Wednesday. Step 2 then lands on Thursday, which is returned.
        /// </summary>
        public string AddWorkingDay_MIDENO(DateTime strInputDate, string strHolidayCcysCSV, int lngDaysToAdd)
        {
            // This must run before CheckHoliday, which reads odb. Each recursive call below
            // creates its own DB_Date and replaces this one.
            odb = new PelroRio.DB_Provider.SystemDate.DB_Date();
            try
            {
                int i;

                DateTime nextValueandUpdateCache;

                nextValueandUpdateCache = strInputDate;

                // Loops once per unit of the magnitude of lngDaysToAdd. With zero the loop is
                // skipped, and the input date is returned formatted without any holiday check.
                for (i = 1; i <= Math.Abs(lngDaysToAdd); i++)
                {
                    if (lngDaysToAdd < 0)
                    {
                        nextValueandUpdateCache = nextValueandUpdateCache.AddDays(-1);
                    }
                    else
                    {
                        nextValueandUpdateCache = nextValueandUpdateCache.AddDays(1);
                    }
                    // A holiday does not use up a step. The recursive call moves one further
                    // working day in the same direction and skips holidays itself, so a run of
                    // consecutive holidays is passed over.
                    if (CheckHoliday(nextValueandUpdateCache, strHolidayCcysCSV).HolidayYN == "Y")
                    {
                        if (lngDaysToAdd < 0)
                        {
                            // The recursion returns text, so this depends on PelroRioDateTime
                            // producing a string that Convert.ToDateTime can parse back under the
                            // current culture.
                            nextValueandUpdateCache = Convert.ToDateTime(AddWorkingDay_MIDENO(nextValueandUpdateCache, strHolidayCcysCSV, -1));
                        }
                        else
                        {
                            nextValueandUpdateCache = Convert.ToDateTime(AddWorkingDay_MIDENO(nextValueandUpdateCache, strHolidayCcysCSV, 1));
                        }
                    }
                }

                return Core_Date.PelroRioDateTime(nextValueandUpdateCache);

            }
            catch (Exception Err)
            {
                throw Err;
            }
        }
        /// <summary>
        /// Reports whether strInputDate is a holiday for the comma-separated list. The list is
        /// checked against odb's cache in groups of five entries, and the method returns as soon as
        /// any group yields HolidayYN "Y".
        /// </summary>
        internal PelroRioHolidayInfo CheckHoliday(DateTime strInputDate, string strHolidayCcysCSV)
        {
            try
            {
                string[] arrayHolidayCcys;
                long i;
                string strHolidayCcy, strHolidayCcysCSV_1, strHolidayCcysCSV_2, strHolidayCcysCSV_3, strHolidayCcysCSV_4;
                PelroRioHolidayInfo objPelroRioHolidayInfo = new PelroRioHolidayInfo();
                // These defaults mean the date counts as a working day unless a lookup sets
                // HolidayYN to "Y". An empty list returns them unchanged.
                objPelroRioHolidayInfo.HolidayYN = "N";
                objPelroRioHolidayInfo.HolidayName = "";
                objPelroRioHolidayInfo.HolidayCcy = "";

                // A null list passes this test, and Split then throws. That exception is caught
                // and thrown again below.
                if (strHolidayCcysCSV != "")
                {

                    arrayHolidayCcys = strHolidayCcysCSV.Split(',');
                    // Each group starts at an index that is a multiple of five. Example with six
                    // entries: i=0 passes entry 0 plus entries 1–4, and i=5 passes entry 5 plus
                    // four empty strings.
                    for (i = 0; i <= arrayHolidayCcys.GetUpperBound(0); i += 5)
                    {
                        strHolidayCcy = arrayHolidayCcys[ i];

                        // Entries past the end of the array become "", so a short final group
                        // never reads out of bounds.
                        if (arrayHolidayCcys.GetUpperBound(0) >= i + 1)
                        {
                            strHolidayCcysCSV_1 = arrayHolidayCcys[ i + 1];
                        }
                        else
                        {
                            strHolidayCcysCSV_1 = "";
                        }

                        if (arrayHolidayCcys.GetUpperBound(0) >= i + 2)
                        {
                            strHolidayCcysCSV_2 = arrayHolidayCcys[ i + 2];
                        }
                        else
                        {
                            strHolidayCcysCSV_2 = "";
                        }

                        if (arrayHolidayCcys.GetUpperBound(0) >= i + 3)
                        {
                            strHolidayCcysCSV_3 = arrayHolidayCcys[ i + 3];
                        }
                        else
                        {
                            strHolidayCcysCSV_3 = "";
                        }

                        if (arrayHolidayCcys.GetUpperBound(0) >= i + 4)
                        {
                            strHolidayCcysCSV_4 = arrayHolidayCcys[ i + 4];
                        }
                        else
                        {
                            strHolidayCcysCSV_4 = "";
                        }
                        // The same result object goes by ref to every lookup, so the cache call
                        // can fill in its fields. The last argument is always "N" here.
                        odb.CheckCurrencyHolidayFromCache(strHolidayCcy, strInputDate, ref objPelroRioHolidayInfo, strHolidayCcysCSV_1, strHolidayCcysCSV_2, strHolidayCcysCSV_3, strHolidayCcysCSV_4, "N");
                        // The method stops at the first group reporting a holiday, so no later
                        // group is queried.
                        if (objPelroRioHolidayInfo.HolidayYN == "Y")
                            return objPelroRioHolidayInfo;
                    }
                }
                else
                {
                    objPelroRioHolidayInfo.HolidayYN = "N";
                }

                return objPelroRioHolidayInfo;
            }
            catch (Exception err)
            {
                throw err;
            }
        }
        #endregion

    }
}
