/*
 * Exposes a WCF service whose operations mostly follow one pattern: get a logger for the calling
 * user, build a DB_ELI_Flexi_Pricer on that logger, call one of its methods, and return the
 * result, with table results turned into DTO arrays. Failures are logged and rethrown wrapped in
 * the shared service exception tagged with the operation name; InsertBRIRITORSchedule returns
 * false instead. Two operations do their own work here. GetMaturityDateUsingBusinessDays steps
 * forward a day at a time, skipping holiday and weekend days read from two tables.
 * Insert_ExternalPriceProvider_Response_DetailsForAllELI_Flexi_UDT builds one row per price
 * provider in a table whose schema comes from the database and inserts all of them in one call.
 * The logger field is shared by all operations on an instance and is reassigned at the start of
 * each call.
 */
using System;
using System.Linq;
using System.ServiceModel;
using System.Text;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Com;
using System.Data;
using System.Text.RegularExpressions;
using System.Globalization;
using System.ServiceModel.Activation;
using PelroRio.NDLib.Core.LogHelper;
using PelroRio.NDLib.Core.ExtendedMethods;
using System.Data.SqlClient;
using System.ServiceModel.Web;

namespace PelroRio.Services.ELI_Flexi_Pricer
{
    /// <summary>
    /// IncludeExceptionDetailInFaults sends exception details in faults to clients, and
    /// AddressFilterMode.Any accepts a message whatever its To address is. The error handler and
    /// authorization attributes are applied on top of these.
    /// </summary>
    [ServiceBehavior(IncludeExceptionDetailInFaults = true, AddressFilterMode = AddressFilterMode.Any)]
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    [ServiceErrorBehavior(typeof(SvcErrorHandler))]
    [PelroRio_ServiceAuthorize]
    class ELI_Flexi_Pricer : IELI_Flexi_Pricer
    {
        /// <summary>
        /// Created once in the constructor. Every operation uses it only through
        /// InitializeClassObject to get the logger for the current user.
        /// </summary>
        private CommonLogger objLog = null;
        /// <summary>
        /// Null until the first call to InitializeClassObject. Each operation passes the current
        /// value back in together with its user ID and stores what comes back. If that first call
        /// throws, the field stays null, which is why every catch block checks it before logging.
        /// </summary>
        private Logger oLogger = null;

        /// <summary>
        /// Only the logger factory is set up here. The data-access object is built fresh inside
        /// each operation so that it gets that call's logger.
        /// </summary>
        public ELI_Flexi_Pricer()
        {
            objLog = new CommonLogger();
        }

        /// <summary>
        /// Returns the price-provider rows for an entity and product. The insert operation further
        /// down calls this method directly and reads only the first element's Link_Provider_Name.
        /// </summary>
        public PP_Name_DTO[] Get_PP_Name(string Entity_ID, string Product, string strUserID)
        {
            try
            {
                // The logger must be initialized before DB_ELI_Flexi_Pricer is built, because the
                // data-access object takes the logger in its constructor.
                oLogger = objLog.InitializeClassObject(oLogger, strUserID);
                DB_ELI_Flexi_Pricer objDB = new DB_ELI_Flexi_Pricer(oLogger);
                // The DB result is turned into a list of PP_Name_DTO and then into an array, so an
                // empty result gives an empty array, not null.
                return objDB.DB_Get_PP_Name(Entity_ID, Product).ToList<PP_Name_DTO>().ToArray();


            }
            catch (Exception ex)
            {
                // The full exception text, stack trace included, goes to the user's log before the
                // exception is wrapped.
                if (oLogger != null) oLogger.LogErrorMessage("Error in function 'Get_PP_Name' " + ex.ToString());
                // The wrapper keeps the original exception and adds the operation name, which the
                // registered error handler can use to build the fault.
                throw new PelroRioServiceException(ex, "Get_PP_Name");

            }
            finally { }
        }
        /// <summary>
        /// Takes no filters. The user ID is used only to pick the logger.
        /// </summary>
        public TenorList_Json_DTO[] Get_TenorList_Json(string strUserID)
        {
            try
            {
                oLogger = objLog.InitializeClassObject(oLogger, strUserID);
                DB_ELI_Flexi_Pricer objDB = new DB_ELI_Flexi_Pricer(oLogger);
                // Tenor rows come back as TenorList_Json_DTO elements in the order the DB method
                // returns them.
                return objDB.DB_Get_TenorList().ToList<TenorList_Json_DTO>().ToArray();

            }
            catch (Exception ex)
            {
                if (oLogger != null) oLogger.LogErrorMessage("Error in function 'Get_TenorList_Json' " + ex.ToString());
                throw new PelroRioServiceException(ex, "Get_TenorList_Json");

            }
            finally { }
        }
        /// <summary>
        /// The arguments are passed to DB_Get_ShareList in a different order than declared: product
        /// first, then exchange.
        /// </summary>
        public ShareList_DTO[] Get_Share_Details_Json(string strExchange, string Product, string strUserID)
        {
            try
            {
                oLogger = objLog.InitializeClassObject(oLogger, strUserID);
                DB_ELI_Flexi_Pricer objDB = new DB_ELI_Flexi_Pricer(oLogger);
                return objDB.DB_Get_ShareList(Product, strExchange).ToList<ShareList_DTO>().ToArray();


            }
            catch (Exception ex)
            {
                if (oLogger != null) oLogger.LogErrorMessage("Error in function 'Get_Share_Details_Json' " + ex.ToString());
                throw new PelroRioServiceException(ex, "Get_Share_Details_Json");

            }
            finally { }
        }
        /// <summary>
        /// Rewrites the provider list into the separator form the DB method expects, then returns
        /// that method's string unchanged. I_Entity_Id is not passed on.
        /// </summary>
        public string Get_ExternalPriceProvider_Response_DetailsForAll_ELI_Flexi(string I_UserID, string I_Entity_Id, string PPDetails, string strSolveFor)
        {
            DB_ELI_Flexi_Pricer objDB = null;
            try
            {
                oLogger = objLog.InitializeClassObject(oLogger, I_UserID);
                objDB = new DB_ELI_Flexi_Pricer(oLogger);

                // The two Replace calls turn '|' into ':' and '-' into '='. For example "A-1|B-2"
                // becomes "A=1:B=2". A '-' inside a provider name is converted as well.
                PPDetails = PPDetails.Replace("|", ":");
                PPDetails = PPDetails.Replace("-", "=");

                string[] PPNames = PPDetails.Split(Convert.ToChar(":"));


                // Only the rewritten provider string and the solve-for value reach the database.
                return objDB.DB_Get_External_RFQ_Response_Details_ELI_Flexi(PPDetails, strSolveFor);


            }
            catch (Exception ex)
            {
                if (oLogger != null) oLogger.LogErrorMessage("Error in function 'Get_ExternalPriceProvider_Response_DetailsForAll_ELI_Flexi' " + ex.ToString());
                throw new PelroRioServiceException(ex, "Get_ExternalPriceProvider_Response_DetailsForAll_ELI_Flexi");

            }
            finally { objDB = null; }
        }

        /// <summary>
        /// Takes no filters. The string comes straight from DB_Get_Recommendation.
        /// </summary>
        public string Get_Recommendation(string strUserID)
        {
            try
            {
                oLogger = objLog.InitializeClassObject(oLogger, strUserID);
                DB_ELI_Flexi_Pricer objDB = new DB_ELI_Flexi_Pricer(oLogger);
                return objDB.DB_Get_Recommendation();


            }
            catch (Exception ex)
            {
                if (oLogger != null) oLogger.LogErrorMessage("Error in function 'Get_Recommendation' " + ex.ToString());
                throw new PelroRioServiceException(ex, "Get_Recommendation");

            }
            finally { }
        }
        /// <summary>
        /// The same user ID selects the logger and is also passed to the delete, together with the
        /// portfolio name, page type and type. The bool result comes from the DB method.
        /// </summary>
        public bool Delete_Flexipricer_Portfolio(string I_UserID, string Portfolio_Name, string Page_Type, string Type)
        {
            try
            {
                oLogger = objLog.InitializeClassObject(oLogger, I_UserID);
                DB_ELI_Flexi_Pricer objDB = new DB_ELI_Flexi_Pricer(oLogger);
                return objDB.DB_Delete_Flexipricer_Portfolio(I_UserID, Portfolio_Name, Page_Type, Type);

            }
            catch (Exception ex)
            {
                if (oLogger != null) oLogger.LogErrorMessage("Error in function 'Delete_Flexipricer_Portfolio' " + ex.ToString());
                throw new PelroRioServiceException(ex, "Delete_Flexipricer_Portfolio");

            }
            finally { }
        }
        /// <summary>
        /// Data_Type is the only filter. The result is a Common_Data_DTO array.
        /// </summary>
        public Common_Data_DTO[] Get_Common_Data(string Data_Type, string strUserID)
        {
            try
            {
                oLogger = objLog.InitializeClassObject(oLogger, strUserID);
                DB_ELI_Flexi_Pricer objDB = new DB_ELI_Flexi_Pricer(oLogger);
                return objDB.DB_Get_Common_Data(Data_Type).ToList<Common_Data_DTO>().ToArray();


            }
            catch (Exception ex)
            {
                if (oLogger != null) oLogger.LogErrorMessage("Error in function 'Get_Common_Data' " + ex.ToString());
                throw new PelroRioServiceException(ex, "Get_Common_Data");

            }
            finally { }
        }
        /// <summary>
        /// Unlike the other operations, this one checks the logger factory for null first. If it
        /// were null, oLogger would keep whatever value an earlier call left in it, possibly null,
        /// and the DB object would be built with that.
        /// </summary>
        public CCY_DTO[] Get_CcyList_JSON(string strUserID)
        {
            try
            {
                if ((objLog != null))
                {
                    oLogger = objLog.InitializeClassObject(oLogger, strUserID);

                }
                DB_ELI_Flexi_Pricer objDB = new DB_ELI_Flexi_Pricer(oLogger);
                // The currency rows are returned as CCY_DTO elements.
                return objDB.DB_Get_CcyList().ToList<CCY_DTO>().ToArray();


            }
            catch (Exception ex)
            {
                if (oLogger != null) oLogger.LogErrorMessage("Error in function 'Get_CcyList_JSON' " + ex.ToString());
                throw new PelroRioServiceException(ex, "Get_CcyList_JSON");

            }
            finally { }
        }
        /// <summary>
        /// Takes only an exchange. The product passed to Db_ShareList_Flexi is always the empty
        /// string.
        /// </summary>
        public ShareList_DTO[] Get_Share_Details_Json_Flexi(string strExchange, string strUserID)
        {
            try
            {
                // The product filter is fixed to the empty string here. Callers of this operation
                // cannot narrow the list by product.
                string Product = "";
                oLogger = objLog.InitializeClassObject(oLogger, strUserID);
                DB_ELI_Flexi_Pricer objDB = new DB_ELI_Flexi_Pricer(oLogger);
                return objDB.Db_ShareList_Flexi(Product, strExchange).ToList<ShareList_DTO>().ToArray();


            }
            catch (Exception ex)
            {
                if (oLogger != null) oLogger.LogErrorMessage("Error in function 'Get_Share_Details_Json_Flexi' " + ex.ToString());
                throw new PelroRioServiceException(ex, "Get_Share_Details_Json_Flexi");

            }
            finally { }
        }
        /// <summary>
        /// Looks up portfolios by name and type and returns them as Flexi_PortfolioList_Json_DTO
        /// elements.
        /// </summary>
        public Flexi_PortfolioList_Json_DTO[] Get_Flexi_PortfolioList_Json_ELI(string strName, string Type, string strUserID)
        {
            try
            {
                oLogger = objLog.InitializeClassObject(oLogger, strUserID);
                DB_ELI_Flexi_Pricer objDB = new DB_ELI_Flexi_Pricer(oLogger);
                return objDB.DB_Get_Flexi_PortfolioList_Json_ELI(strName, Type).ToList<Flexi_PortfolioList_Json_DTO>().ToArray();


            }
            catch (Exception ex)
            {
                if (oLogger != null) oLogger.LogErrorMessage("Error in function 'Get_Flexi_PortfolioList_Json_ELI' " + ex.ToString());
                throw new PelroRioServiceException(ex, "Get_Flexi_PortfolioList_Json_ELI");

            }
            finally { }
        }
        /// <summary>
        /// Loads the stored portfolio for a user, portfolio ID and type. UserID picks the logger
        /// and also filters the query.
        /// </summary>
        public Loadflexi_PortfolioList_Json_DTO[] Get_Flexipricer_Portfolio(string UserID, string PortFolioID, string Type)
        {

            try
            {
                oLogger = objLog.InitializeClassObject(oLogger, UserID);
                DB_ELI_Flexi_Pricer objDB = new DB_ELI_Flexi_Pricer(oLogger);
                return objDB.DB_Get_Flexipricer_Portfolio(UserID, PortFolioID, Type).ToList<Loadflexi_PortfolioList_Json_DTO>().ToArray();


            }
            catch (Exception ex)
            {
                if (oLogger != null) oLogger.LogErrorMessage("Error in function 'Get_Flexipricer_Portfolio' " + ex.ToString());
                throw new PelroRioServiceException(ex, "Get_Flexipricer_Portfolio");

            }
            finally { }
        }
        /// <summary>
        /// The logger key is taken from the DTO's UserID. A null DTO raises NullReferenceException
        /// inside the try block, so it is logged only if a logger already exists, and then it is
        /// wrapped like any other failure.
        /// </summary>
        public bool Insert_ELI_Flexipricer_Portfolio(Insert_Flexipricer_Portfolio_DTO insert_Flexipricer_Portfolio)
        {
            try
            {
                oLogger = objLog.InitializeClassObject(oLogger, insert_Flexipricer_Portfolio.UserID);
                DB_ELI_Flexi_Pricer objDB = new DB_ELI_Flexi_Pricer(oLogger);
                // The whole DTO is passed to the DB method, and its bool result is returned as is.
                return objDB.DB_Insert_ELI_Flexipricer_Portfolio(insert_Flexipricer_Portfolio);

            }
            catch (Exception ex)
            {
                if (oLogger != null) oLogger.LogErrorMessage("Error in function 'Insert_ELI_Flexipricer_Portfolio' " + ex.ToString());
                throw new PelroRioServiceException(ex, "Insert_ELI_Flexipricer_Portfolio");

            }
            finally { }
        }
        /// <summary>
        /// Same rewrite as the non-"_All" operation ('|' to ':', '-' to '='), but it calls the
        /// "_All" variant of the DB method.
        /// </summary>
        public string Get_ExternalPriceProvider_Response_DetailsForAll_ELI_Flexi_All(string I_UserID, string I_Entity_Id, string PPDetails, string strSolveFor)
        {
            DB_ELI_Flexi_Pricer objDB = null;
            try
            {
                oLogger = objLog.InitializeClassObject(oLogger, I_UserID);
                objDB = new DB_ELI_Flexi_Pricer(oLogger);

                // Example: "P1-x|P2-y" becomes "P1=x:P2=y" before it is passed on.
                PPDetails = PPDetails.Replace("|", ":");
                PPDetails = PPDetails.Replace("-", "=");

                string[] PPNames = PPDetails.Split(Convert.ToChar(":"));


                // The string returned by the DB method goes straight back to the caller.
                return objDB.DB_Get_External_RFQ_Response_Details_ELI_Flexi_All(PPDetails, strSolveFor);


            }
            catch (Exception ex)
            {
                if (oLogger != null) oLogger.LogErrorMessage("Error in function 'Get_ExternalPriceProvider_Response_DetailsForAll_ELI_Flexi_All' " + ex.ToString());
                throw new PelroRioServiceException(ex, "Get_ExternalPriceProvider_Response_DetailsForAll_ELI_Flexi_All");

            }
            finally { objDB = null; }
        }
        /// <summary>
        /// Calculates the maturity date on Top of given initial/start date and tenor code using holidays/nonworkingDays for currencies
        /// </summary>
        /// <param name="startDate">DateTime setting up the initial/start date</param>
        /// <param name="SoftTenorCode">Character string containing SoftTenorCode contains number and its literal Year/Month/Year/Day/Week respectively eg 2M/4Y/1W/3D </param>
        /// <param name="holidayCurrencyCsv">Character string containing all holiday currencies representing holidays to be considered</param>
        public string GetMaturityDateUsingBusinessDays(string startDate, string SoftTenorCode, string holidayCurrencyCsv, string strUserID)
        {
            //holidayCurrencyCsv => for all the Underlings attached to the ProductID selected
            DB_ELI_Flexi_Pricer objDB = null;
            // Built with the parameterless constructor, this is the invariant-culture format. Its
            // abbreviated day names are "Sun" through "Sat", and uppercased they become the column
            // names read from the fixed-holiday table.
            DateTimeFormatInfo df = null;
            // Counts the dates that were accepted as business days. The loop ends when this
            // reaches duration.
            int nBusinessDayCount = 0;
            string tenorFrequency = string.Empty;
            // Defaults to the current time. This value is returned when the tenor code is empty
            // and the DB gave no trade date.
            DateTime finalDate = DateTime.Now;
            DataTable dtholiday = null, nonWorkingDays = null;
            DateTime testdate = DateTime.Now;
            // The tenor's length in calendar days. The loop then steps forward by that many
            // business days, so a 1W tenor moves seven business days, not seven calendar days.
            int duration = 0;
            // Set when the current date was moved past a holiday or a non-working day. On the next
            // pass the loop then checks the moved date again instead of advancing once more.
            bool _DidLoop = false;
            // Set only by the non-working-day branch. Together with _DidLoop it stops the next
            // pass from advancing the date before it checks it.
            bool _DidLoop1 = false;
            // Counts holiday dates that were skipped. The result does not depend on it.
            int nHolidayCount = 0;
            try
            {
                oLogger = objLog.InitializeClassObject(oLogger, strUserID);
                objDB = new DB_ELI_Flexi_Pricer(oLogger);
                df = new DateTimeFormatInfo();
                int tenorNumeric = 0;
                // Parsed with the current culture. A string that cannot be parsed throws here,
                // before any other checks, and the error is wrapped by the catch block.
                DateTime currentDate = Convert.ToDateTime(startDate);
                double SoftTenorCodeType = 1d;
                string tradeDateRule = "";
                // A tenor code of exactly "1" asks the DB for a "T + 1" trade date. Every other
                // code, "1D" included, asks for "T + 2".
                if (SoftTenorCode == "1")
                {
                    tradeDateRule = "T + 1";
                }
                else
                {
                    tradeDateRule = "T + 2";
                }
                string parse_E_Date = "";
                // If the DB returns a date for the currencies and rule, that date is the result
                // and the tenor is never used.
                parse_E_Date = objDB.DB_GetTradeDate(holidayCurrencyCsv, tradeDateRule);
                if (parse_E_Date != "" && parse_E_Date != null && parse_E_Date != string.Empty)
                {
                    // Parsed with the current culture. A value that cannot be parsed throws and is
                    // wrapped like any other failure.
                    finalDate = System.DateTime.Parse(parse_E_Date);
                }
                else
                {
                    // With no DB date and an empty tenor code, the method returns the current time
                    // formatted by the date helper.
                    if (startDate == "" || SoftTenorCode == "") { return Core_Date.PelroRioDate(finalDate).ToString(); }
                    // Condition to handle days properly like if 1 is entered or some random no.
                    //here added D so condition can get satisfied and it dont throw exception
                    if (double.TryParse(SoftTenorCode, out SoftTenorCodeType))
                    { SoftTenorCode = SoftTenorCode + "D"; }
                    // The character alternatives match any of w, d, m or y in either case. A code
                    // with none of them, such as "5X", leaves duration at 0, so the loop never
                    // runs and the result is the start date.
                    if (Regex.IsMatch(SoftTenorCode, @"[w]|[W]|[d]|[D]|[m]|[M]|[y]|[Y]"))
                    {
                        //if tenor has all values besides 0 like 2Y ,2D,1W or 2M e.t.c
                        tenorNumeric = Convert.ToInt32(Regex.Split(SoftTenorCode, @"[w]|[W]|[d]|[D]|[m]|[M]|[y]|[Y]")[0]);
                        // The first unit letter found. Its uppercase form picks the branch below.
                        string tenorType = Regex.Match(SoftTenorCode, @"[w]|[W]|[d]|[D]|[m]|[M]|[y]|[Y]").ToString();
                        // Zero or negative numbers, for example "0D" or "-1M", are rejected with
                        // an exception, which is wrapped like other failures.
                        if (tenorNumeric <= 0)
                        {
                            throw new Exception("Tenor value cannot be zero.");
                        }
                        else if (tenorType.ToUpper() == "D")
                        {
                            //if addDays number is set e.g 1 set then 1 day would be added to addDays that is to the initial date and difference for this value + initial date days would
                            //be considered in the EndDate
                            duration = (Convert.ToDateTime(startDate).AddDays(tenorNumeric) - Convert.ToDateTime(startDate)).Days;
                        }
                        else if (tenorType.ToUpper() == "W")
                        {
                            //if addWeeks number is set e.g 1 set then 1 week would be added to addDays that is to the initial date and difference for this value + initial date days would
                            //be considered in the EndDate.
                            duration = (Convert.ToDateTime(startDate).AddDays(tenorNumeric * 7) - Convert.ToDateTime(startDate)).Days;
                        }
                        else if (tenorType.ToUpper() == "M")
                        {
                            //if addMonths number is set e.g 1 set then 1 month would be added to addDays that is to the initial date and difference for this value + initial date days would
                            //be considered in the EndDate.
                            duration = (Convert.ToDateTime(startDate).AddMonths(tenorNumeric) - Convert.ToDateTime(startDate)).Days;
                        }
                        else if (tenorType.ToUpper() == "Y")
                        {
                            //if AddYears number is set e.g 1 set then 1 year would be added to addDays that is to the initial date and difference for this value + initial date days would
                            //be considered in the EndDate.
                            duration = (Convert.ToDateTime(startDate).AddMonths(tenorNumeric * 12) - Convert.ToDateTime(startDate)).Days;
                        }
                    }
                    //Retrive all Holidays from all currencies i.e  checking for holidays and non working days in DB so startDate and tenor calculation can fall in proper date

                    //Retrive necessary and unnecessary holidays from DB 
                    dtholiday = objDB.DB_GetAllHolidaysBetweenGivenDates(holidayCurrencyCsv);
                    // The first row of this table holds one column per abbreviated day name
                    // ("MON", "SAT", and so on). A value of 1 marks that weekday as non-working.
                    nonWorkingDays = objDB.DB_GetFixedHolidayDetails(holidayCurrencyCsv);
                    // Worked example: duration 2, start on a Friday, SAT and SUN flagged, no
                    // holidays. Pass 1 moves to Saturday, sees it is non-working, moves to Sunday
                    // and sets both flags. Pass 2 does not advance, sees Sunday is non-working and
                    // moves to Monday. Pass 3 counts Monday (1). Pass 4 moves to Tuesday and
                    // counts it (2). The result is Tuesday.
                    while (nBusinessDayCount != duration)
                    {
                        //To determine if that was
                        // The start Date used unnecessarily Treate in this case as working day 
                        if (!_DidLoop && !_DidLoop1)
                        {
                            //Determine Initial date to start with
                            currentDate = currentDate.AddDays(1);
                        }
                        else
                        {
                            // Both flags are cleared here, so the date moved to in the previous
                            // pass is checked once without advancing again.
                            _DidLoop = false;
                            _DidLoop1 = false;
                        }
                        //check for holidays in nontradingDay by checking HolidayDate and currencycode in current loop and if count >0 then skip i.e tenor value is not considered
                        if (dtholiday.Rows.Count > 0 && dtholiday.Select("HolidayDate ='" + currentDate.ToShortDateString() + "'").Length > 0)
                        {
                            //set 1 day ahead (5-4 =1) if date is 5 and holiday on 6 set to 7 ,if holiday on 4 hen set to 5 then date incremented and nextday() get reflected in 5 not -4
                            currentDate = currentDate.AddDays(1);

                            currentDate.ToString();

                            // _DidLoop set without _DidLoop1 stops this pass from counting the new
                            // date. The next pass checks it without advancing.
                            _DidLoop = true;
                            nHolidayCount++;

                        }
                        //check for Checking for non working day(Weekend) in nontradingDay by checking nonHolidayDay on initialDate in Current loop

                        if (nonWorkingDays.Rows.Count > 0)
                        {
                            //if non trading day already contains current weekend at loop then set next day cal return 1 and add 1 day to start date and again do the loop
                            //by checking for non trading day or holidays
                            if (Convert.ToInt32(nonWorkingDays.Rows[0][df.GetAbbreviatedDayName(currentDate.DayOfWeek).ToUpper()]) == 1)
                            {
                                //select day from  initialdate and set 1 day ahead
                                currentDate = currentDate.AddDays(1);

                                currentDate.ToString();

                                // Setting both flags makes the next pass skip its own advance. The
                                // date just moved to is then checked for a holiday first and for a
                                // weekend day after that.
                                _DidLoop = true;
                                _DidLoop1 = true;
                            }
                            else if (!_DidLoop)
                            {
                                //if loop didnot got hit i.e in above loops value is set and loop is checked the set nBusinessDayCount as per requirement i.e if weekend=0 then it will get ++
                                nBusinessDayCount++;
                            }
                        }

                    }

                    //(Standard)Set final Date with  loop Ending set date
                    finalDate = currentDate;

                }



                // Both paths, the DB trade date and the stepped date, go through the shared date
                // helper before ToString.
                return Core_Date.PelroRioDate(finalDate).ToString();


            }
            catch (Exception ex)
            {
                if (oLogger != null) oLogger.LogErrorMessage("Error in function 'GetMaturityDateUsingBusinessDays' " + ex.ToString());
                throw new PelroRioServiceException(ex, "GetMaturityDateUsingBusinessDays");
            }
            finally
            {
                // Both tables are disposed whether the method returned a date or threw.
                if (dtholiday != null) dtholiday.Dispose();
                if (nonWorkingDays != null) nonWorkingDays.Dispose();
            }
        }
        /// <summary>
        /// strLoginName picks the logger. strUserName is passed to the query only as a filter,
        /// along with the other eight arguments.
        /// </summary>
        public RFQDC[] Fill_ProductBased_ELN_RFQ_Best_Price(string strTemplateName, string strUserName, string strFromDate, string strToDate, string strcount, string strMode,
         string strExpandAll, string strLoginName, string strRFQId)
        {
            // This empty table is replaced by the DB result. The finally block disposes whichever
            // table the variable refers to at that point.
            DataTable GetResult = new DataTable();
            try
            {
                oLogger = objLog.InitializeClassObject(oLogger, strLoginName);
                DB_ELI_Flexi_Pricer objDB = new DB_ELI_Flexi_Pricer(oLogger);
                GetResult = objDB.DB_Fill_ProductBased_ELN_RFQ_ORDER_LOG_Best_Pricer(strTemplateName, strUserName, strFromDate, strToDate, strcount, strMode,
                 strExpandAll, strLoginName, strRFQId);
                // The table is converted to RFQDC elements before it is disposed in finally, so
                // the returned array does not depend on the table.
                return GetResult.ToList<RFQDC>().ToArray();
            }
            catch (Exception ex)
            {
                if (oLogger != null) oLogger.LogErrorMessage("Error in function 'Fill_ProductBased_ELN_RFQ_Best_Price' " + ex.ToString());
                throw new PelroRioServiceException(ex, "Fill_ProductBased_ELN_RFQ_Best_Price");
            }
            finally { if (GetResult != null) GetResult.Dispose(); }
        }
        /// <summary>
        /// Nine lookup filters go to DB_Check_Lookup in the declared order. strUserID is used only
        /// for the logger.
        /// </summary>
        public DC_TracheLookupOutput_DTO[] LookUp(string TradeDate, string ProductType, string Currency, string Asset, string Tenor, string KO_Type,
            string KI_Type, string ObservationFreq, string KOKIChangeMode, string strUserID)
        {
            try
            {
                oLogger = objLog.InitializeClassObject(oLogger, strUserID);
                DB_ELI_Flexi_Pricer objDB = new DB_ELI_Flexi_Pricer(oLogger);
                return objDB.DB_Check_Lookup(TradeDate, ProductType, Currency, Asset, Tenor, KO_Type,
                                 KI_Type, ObservationFreq, KOKIChangeMode).ToList<DC_TracheLookupOutput_DTO>().ToArray();


            }
            catch (Exception ex)
            {
                if (oLogger != null) oLogger.LogErrorMessage("Error in function 'LookUp' " + ex.ToString());
                throw new PelroRioServiceException(ex, "LookUp");

            }
            finally { }
        }
        // DB_Get_RFQDetails_ForLookup for selecting lookup details in lookup screen
        public DC_TracheLookupRFQDetails[] Get_RFQDetails_ForLookup(string NoteMasterId, string strUserID)
        {
            try
            {
                oLogger = objLog.InitializeClassObject(oLogger, strUserID);
                DB_ELI_Flexi_Pricer objDB = new DB_ELI_Flexi_Pricer(oLogger);
                // NoteMasterId is the only filter.
                return objDB.DB_Get_RFQDetails_ForLookup(NoteMasterId).ToList<DC_TracheLookupRFQDetails>().ToArray();


            }
            catch (Exception ex)
            {
                if (oLogger != null) oLogger.LogErrorMessage("Error in function 'Get_RFQDetails_ForLookup' " + ex.ToString());
                throw new PelroRioServiceException(ex, "Get_RFQDetails_ForLookup");

            }
            finally { }
        }
        /// <summary>
        /// All five arguments go to the DB method, and its string result is returned unchanged.
        /// </summary>
        public string LookUpPushNextWrapper(string Note_Master_Id, string User_Id, string CreateTrancheFlag, string ButtonID, string TokenID)
        {
            try
            {
                oLogger = objLog.InitializeClassObject(oLogger, User_Id);
                DB_ELI_Flexi_Pricer objDB = new DB_ELI_Flexi_Pricer(oLogger);
                return objDB.DB_LookUpPushNextWrapper(Note_Master_Id,
                User_Id,
                CreateTrancheFlag, ButtonID, TokenID);


            }
            catch (Exception ex)
            {
                if (oLogger != null) oLogger.LogErrorMessage("Error in function 'LookUpPushNextWrapper' " + ex.ToString());
                throw new PelroRioServiceException(ex, "LookUpPushNextWrapper");

            }
            finally { }
        }
        /// <summary>
        /// The remark, the user and the button and token IDs go to the DB update, and its bool
        /// result is returned.
        /// </summary>
        public bool UpdateRejectReferralRemark(string Note_Deal_id, string Remarks, string User_Id, string ButtonID, string TokenID)
        {
            try
            {
                oLogger = objLog.InitializeClassObject(oLogger, User_Id);
                DB_ELI_Flexi_Pricer objDB = new DB_ELI_Flexi_Pricer(oLogger);
                return objDB.DB_UpdateRejectReferralRemark(Note_Deal_id, Remarks, User_Id, ButtonID, TokenID);


            }
            catch (Exception ex)
            {
                if (oLogger != null) oLogger.LogErrorMessage("Error in function 'UpdateRejectReferralRemark' " + ex.ToString());
                throw new PelroRioServiceException(ex, "UpdateRejectReferralRemark");

            }
            finally { }
        }
        /// <summary>
        /// Returns the DB method's string for the RFQ ID as is.
        /// </summary>
        public string LookupForDuplicateRFQId(string RFQ_id, string strUserID)
        {
            try
            {
                oLogger = objLog.InitializeClassObject(oLogger, strUserID);
                DB_ELI_Flexi_Pricer objDB = new DB_ELI_Flexi_Pricer(oLogger);
                return objDB.DB_LookupForDuplicateRFQId(RFQ_id);


            }
            catch (Exception ex)
            {
                if (oLogger != null) oLogger.LogErrorMessage("Error in function 'DB_LookupForDuplicateRFQId' " + ex.ToString());
                throw new PelroRioServiceException(ex, "LookupForDuplicateRFQId");

            }
            finally { }
        }

        /// <summary>
        /// The RFQ ID is the only input to the update. The user ID only picks the logger.
        /// </summary>
        public bool UpdateEP_BestPrice_YN(string RFQ_id, string strUserID)
        {
            try
            {
                oLogger = objLog.InitializeClassObject(oLogger, strUserID);
                DB_ELI_Flexi_Pricer objDB = new DB_ELI_Flexi_Pricer(oLogger);
                return objDB.DB_UpdateEP_BestPrice_YN(RFQ_id);


            }
            catch (Exception ex)
            {
                if (oLogger != null) oLogger.LogErrorMessage("Error in function 'UpdateEP_BestPrice_YN' " + ex.ToString());
                throw new PelroRioServiceException(ex, "UpdateEP_BestPrice_YN");

            }
            finally { }
        }
        /// <summary>
        /// Builds one row of the database-supplied schema table for each price provider linked to
        /// the entity and product. Every row carries the same deal terms; only the provider ID
        /// differs between rows. All rows are then inserted in a single DB call. If the provider
        /// link is empty, nothing is inserted and "" is returned.
        /// </summary>
        public string Insert_ExternalPriceProvider_Response_DetailsForAllELI_Flexi_UDT(ExternalPriceProvider_Response_DetailsForAllELIFlexi_DTO insert_ExternalPriceProviderForAllELIFlexi)
        {
            string strResult = "";
            StringBuilder strbPPID = new StringBuilder();
            string[] ProviderNames = null;
            string _mode = string.Empty;
            string _SolveFor = string.Empty;
            string _Filename = string.Empty;
            double Notional;
            string Code = null;
            DataTable dt_Ccy = new DataTable();
            DataTable Ccy_Default = new DataTable();
            DataTable Ccy_Default1 = new DataTable();
            DataTable Ccy_Default2 = new DataTable();
            DataTable g = null;
            int intTenor = 0;
            string strTenorType = "";
            string strSolveFor = "";
            string strTenor = "";
            string StrExchange = "";
            string PDD = "";
            DB_ELI_Flexi_Pricer objDB = null;
            try
            {
                // The logger comes from the DTO's UserID. A null DTO throws here and is wrapped.
                oLogger = objLog.InitializeClassObject(oLogger, insert_ExternalPriceProviderForAllELIFlexi.UserID);
                // Tenor is turned into months: "3M" gives 3, and anything else has "Y" removed and
                // is multiplied by 12, so "2Y" gives 24. A value such as "6W" makes
                // Convert.ToInt32 throw.
                if (insert_ExternalPriceProviderForAllELIFlexi.Tenor.Contains("M"))
                {
                    intTenor = Convert.ToInt32(insert_ExternalPriceProviderForAllELIFlexi.Tenor.Replace("M", ""));
                }
                else
                {
                    PDD = insert_ExternalPriceProviderForAllELIFlexi.Tenor.Replace("Y", "");
                    intTenor = Convert.ToInt32(insert_ExternalPriceProviderForAllELIFlexi.Tenor.Replace("Y", "")) * 12;
                }
                // Calls this service's own Get_PP_Name, which initializes the logger again, and
                // takes the first row's link string. If no rows come back, indexing [0] throws and
                // the error is wrapped.
                insert_ExternalPriceProviderForAllELIFlexi.PPDetails = Get_PP_Name(insert_ExternalPriceProviderForAllELIFlexi.Entity_Id, insert_ExternalPriceProviderForAllELIFlexi.Product, insert_ExternalPriceProviderForAllELIFlexi.UserID)[0].Link_Provider_Name;
                // An empty provider link ends the operation early: "" is returned and nothing is
                // written.
                if (insert_ExternalPriceProviderForAllELIFlexi.PPDetails == "")
                {
                    return "";
                }
                // Each '|'-separated entry becomes one row. For example "A=1|B=2" produces two
                // rows for providers A and B.
                ProviderNames = insert_ExternalPriceProviderForAllELIFlexi.PPDetails.Split(Convert.ToChar("|"));

                string strXMLPath = insert_ExternalPriceProviderForAllELIFlexi.UserID;

                objDB = new DB_ELI_Flexi_Pricer(oLogger);
                Notional = 0;

                // The first row for underlying 1 supplies Code and SettlementMode. SettlementMode
                // overwrites the DTO's Exchange1, which later feeds ER_Exchange.
                Ccy_Default = objDB.DB_getCcyDefaultNotional((insert_ExternalPriceProviderForAllELIFlexi.UnderlyingCode1));

                if (Ccy_Default.Rows.Count > 0)
                {
                    Code = Ccy_Default.Rows[0]["Code"].ToString();
                    insert_ExternalPriceProviderForAllELIFlexi.Exchange1 = Ccy_Default.Rows[0]["SettlementMode"].ToString();
                }
                // The notional is looked up from the code found for underlying 1, and the same
                // value goes into ER_CashOrderQuantity on every row. The call takes Code by ref.
                // If underlying 1 had no row, Code is still null when it is passed.
                Notional = objDB.DB_getCcyDefaultNotionalELI(ref Code);
                //getting Shares in 2nd and 3rd times
                Ccy_Default1 = objDB.DB_getCcyDefaultNotional((insert_ExternalPriceProviderForAllELIFlexi.UnderlyingCode2));

                // Exchange2 is replaced only when the lookup returns a row. Otherwise the value
                // the caller sent is kept.
                if (Ccy_Default1.Rows.Count > 0)
                {
                    Code = Ccy_Default1.Rows[0]["Code"].ToString();
                    insert_ExternalPriceProviderForAllELIFlexi.Exchange2 = Ccy_Default1.Rows[0]["SettlementMode"].ToString();
                }

                Ccy_Default2 = objDB.DB_getCcyDefaultNotional((insert_ExternalPriceProviderForAllELIFlexi.UnderlyingCode3));
                // Same rule for underlying 3: Exchange3 changes only when a row is found.
                if (Ccy_Default2.Rows.Count > 0)
                {
                    Code = Ccy_Default2.Rows[0]["Code"].ToString();
                    insert_ExternalPriceProviderForAllELIFlexi.Exchange3 = Ccy_Default2.Rows[0]["SettlementMode"].ToString();
                }
                // The rows below are written with g.Rows[i] right after each Add, so this schema
                // table must come back empty for index i to point to the row just added.
                g = objDB.DB_GetUDTSchema("udtELIRFQ");
                string strInterconnectTemplate = objDB.DB_Get_TemplateDetails(insert_ExternalPriceProviderForAllELIFlexi.Type);

                string strEntityName = objDB.DB_Get_Entity_Name(insert_ExternalPriceProviderForAllELIFlexi.Entity_Id);
                // The trade date, currency, tenor in months, entity and template feed the interest
                // start date. The same value is written on every row.
                string strInterestStartDate = objDB.DB_GetIssueDate(insert_ExternalPriceProviderForAllELIFlexi.Ccy, insert_ExternalPriceProviderForAllELIFlexi.TradeDate, "6", intTenor.ToString(), insert_ExternalPriceProviderForAllELIFlexi.Entity_Id, strInterconnectTemplate);

                // One pass per provider entry. The deal fields are copied onto every row in the
                // same way.
                for (int i = 0; i < ProviderNames.Length; i++)
                {
                    g.Rows.Add();

                    if (i == 0)
                    {
                        strSolveFor = "";
                    }
                    string _Result = string.Empty;
                    _SolveFor = insert_ExternalPriceProviderForAllELIFlexi.SolveFor;
                    // Upfront is stored twice: as given in EP_RM_Margin and multiplied by 100 in
                    // ER_Upfront, so "0.5" becomes 0.5 and 50. An empty string stores DBNull in
                    // both.
                    g.Rows[i]["EP_RM_Margin"] = insert_ExternalPriceProviderForAllELIFlexi.Upfront == "" ? DBNull.Value : (object)Convert.ToDouble(insert_ExternalPriceProviderForAllELIFlexi.Upfront);
                    g.Rows[i]["ER_Upfront"] = insert_ExternalPriceProviderForAllELIFlexi.Upfront == "" ? DBNull.Value : (object)(Convert.ToDouble(insert_ExternalPriceProviderForAllELIFlexi.Upfront) * 100);
                    g.Rows[i]["ER_PDD"] = insert_ExternalPriceProviderForAllELIFlexi.Type;
                    g.Rows[i]["ER_Type"] = insert_ExternalPriceProviderForAllELIFlexi.Type;
                    g.Rows[i]["ER_StrikePercentage"] = insert_ExternalPriceProviderForAllELIFlexi.strikePerc == "" ? DBNull.Value : (object)Convert.ToDouble(insert_ExternalPriceProviderForAllELIFlexi.strikePerc);
                    // Only the last character of Tenor decides the tenor type. Letters other than
                    // M or Y leave ER_TenorType unset.
                    strTenorType = insert_ExternalPriceProviderForAllELIFlexi.Tenor.Substring(insert_ExternalPriceProviderForAllELIFlexi.Tenor.Length - 1);
                    if (strTenorType.ToUpper() == "M")
                    { g.Rows[i]["ER_TenorType"] = "MONTH"; }
                    else if (strTenorType.ToUpper() == "Y")
                    {
                        g.Rows[i]["ER_TenorType"] = "YEAR";
                    }
                    // TrimEnd removes every trailing copy of the last character, so "12M" is
                    // stored as "12".
                    g.Rows[i]["ER_Tenor"] = insert_ExternalPriceProviderForAllELIFlexi.Tenor.TrimEnd(insert_ExternalPriceProviderForAllELIFlexi.Tenor[insert_ExternalPriceProviderForAllELIFlexi.Tenor.Length - 1]);
                    g.Rows[i]["ER_CashCurrency"] = (insert_ExternalPriceProviderForAllELIFlexi.Ccy);
                    // Builds the exchange and code lists from whichever underlyings are present.
                    // With codes "X", "" and "Z" the third branch gives "X,Z". With all three
                    // present the result is "X,Y,Z".
                    if ((string.IsNullOrEmpty(insert_ExternalPriceProviderForAllELIFlexi.UnderlyingCode2) & string.IsNullOrEmpty(insert_ExternalPriceProviderForAllELIFlexi.UnderlyingCode3)))
                    {
                        g.Rows[i]["ER_Exchange"] = insert_ExternalPriceProviderForAllELIFlexi.Exchange1;
                        g.Rows[i]["ER_UnderlyingCode"] = insert_ExternalPriceProviderForAllELIFlexi.UnderlyingCode1;
                    }
                    else if ((string.IsNullOrEmpty(insert_ExternalPriceProviderForAllELIFlexi.UnderlyingCode1)))
                    {
                        g.Rows[i]["ER_Exchange"] = insert_ExternalPriceProviderForAllELIFlexi.Exchange2 + "," + insert_ExternalPriceProviderForAllELIFlexi.Exchange3;
                        g.Rows[i]["ER_UnderlyingCode"] = insert_ExternalPriceProviderForAllELIFlexi.UnderlyingCode2 + "," + insert_ExternalPriceProviderForAllELIFlexi.UnderlyingCode3;
                    }
                    else if ((string.IsNullOrEmpty(insert_ExternalPriceProviderForAllELIFlexi.UnderlyingCode2)))
                    {
                        g.Rows[i]["ER_Exchange"] = insert_ExternalPriceProviderForAllELIFlexi.Exchange1 + "," + insert_ExternalPriceProviderForAllELIFlexi.Exchange3;
                        g.Rows[i]["ER_UnderlyingCode"] = insert_ExternalPriceProviderForAllELIFlexi.UnderlyingCode1 + "," + insert_ExternalPriceProviderForAllELIFlexi.UnderlyingCode3;
                    }
                    else if ((string.IsNullOrEmpty(insert_ExternalPriceProviderForAllELIFlexi.UnderlyingCode3)))
                    {
                        g.Rows[i]["ER_Exchange"] = insert_ExternalPriceProviderForAllELIFlexi.Exchange1 + "," + insert_ExternalPriceProviderForAllELIFlexi.Exchange2;
                        g.Rows[i]["ER_UnderlyingCode"] = insert_ExternalPriceProviderForAllELIFlexi.UnderlyingCode1 + "," + insert_ExternalPriceProviderForAllELIFlexi.UnderlyingCode2;
                    }
                    else
                    {
                        g.Rows[i]["ER_Exchange"] = insert_ExternalPriceProviderForAllELIFlexi.Exchange1 + "," + insert_ExternalPriceProviderForAllELIFlexi.Exchange2 + "," + insert_ExternalPriceProviderForAllELIFlexi.Exchange3;
                        g.Rows[i]["ER_UnderlyingCode"] = insert_ExternalPriceProviderForAllELIFlexi.UnderlyingCode1 + "," + insert_ExternalPriceProviderForAllELIFlexi.UnderlyingCode2 + "," + insert_ExternalPriceProviderForAllELIFlexi.UnderlyingCode3;
                    }
                    g.Rows[i]["ER_InterBankPriceSolve_YN"] = "Y";
                    g.Rows[i]["ER_UnderlyingCode_Type"] = "RIC";
                    g.Rows[i]["ER_KI_Level"] = insert_ExternalPriceProviderForAllELIFlexi.KIPerc;
                    g.Rows[i]["ER_KO_Level"] = insert_ExternalPriceProviderForAllELIFlexi.BarrierPerc;
                    g.Rows[i]["ER_SolveFor"] = insert_ExternalPriceProviderForAllELIFlexi.SolveFor;
                    g.Rows[i]["ER_KI_ObservationFrequency"] = insert_ExternalPriceProviderForAllELIFlexi.CouponFrq;
                    g.Rows[i]["ER_CashOrderQuantity"] = Convert.ToDouble(Notional);
                    g.Rows[i]["ER_Template_ID"] = strInterconnectTemplate;
                    g.Rows[i]["ER_InterBankPrice"] = insert_ExternalPriceProviderForAllELIFlexi.PricePerc == "" ? DBNull.Value : (object)Convert.ToDouble(insert_ExternalPriceProviderForAllELIFlexi.PricePerc);
                    g.Rows[i]["ER_CouponPercentage"] = insert_ExternalPriceProviderForAllELIFlexi.CouponPerc;

                    g.Rows[i]["ER_High_Coupon"] = insert_ExternalPriceProviderForAllELIFlexi.HighCouponPer == "" ? DBNull.Value : (object)Convert.ToDouble(insert_ExternalPriceProviderForAllELIFlexi.HighCouponPer);
                    g.Rows[i]["ER_Low_Coupon"] = insert_ExternalPriceProviderForAllELIFlexi.LowCouponPer == "" ? DBNull.Value : (object)Convert.ToDouble(insert_ExternalPriceProviderForAllELIFlexi.LowCouponPer);
                    g.Rows[i]["ER_KO_Type"] = insert_ExternalPriceProviderForAllELIFlexi.KO_Type;
                    g.Rows[i]["ER_KI_Type"] = insert_ExternalPriceProviderForAllELIFlexi.KIType;
                    g.Rows[i]["ER_CashCurrency"] = insert_ExternalPriceProviderForAllELIFlexi.Ccy;
                    g.Rows[i]["ER_Quote_Request_YN"] = "Y";
                    g.Rows[i]["ER_CouponBarrier"] = insert_ExternalPriceProviderForAllELIFlexi.CouponBarrier;

                    if (strSolveFor == "")
                    {
                        strSolveFor = _Result;
                    }

                    // The provider name is the text before the first '=' in the entry. If the DB
                    // finds no ID, ER_PP_ID is set to 0. A non-numeric ID makes Convert.ToInt32
                    // throw.
                    string PPID = objDB.DB_Get_Price_Provider_ID(ProviderNames[i].Split(Convert.ToChar("="))[0]);
                    if (!string.IsNullOrEmpty(PPID))
                    {
                        g.Rows[i]["ER_PP_ID"] = Convert.ToInt32(PPID);
                    }
                    else
                    {
                        g.Rows[i]["ER_PP_ID"] = 0;
                    }


                    // Each solve-for mode fills the EP_ fields except the one being solved.
                    // CONVERSION_STRIKE leaves strike out, COUPON leaves coupon out, PRICE leaves
                    // the offer price out, COUPONBARRIER leaves the barrier out, and BARRIERPRICE
                    // fills all four. Any other value sets no EP_ fields.
                    if (_SolveFor == "CONVERSION_STRIKE")
                    {
                        g.Rows[i]["EP_OfferPrice"] = insert_ExternalPriceProviderForAllELIFlexi.PricePerc == "" ? DBNull.Value : (object)Convert.ToDouble(insert_ExternalPriceProviderForAllELIFlexi.PricePerc);
                        g.Rows[i]["EP_CouponPercentage"] = insert_ExternalPriceProviderForAllELIFlexi.CouponPerc;
                        g.Rows[i]["EP_CouponBarrier"] = insert_ExternalPriceProviderForAllELIFlexi.CouponBarrier == "" ? DBNull.Value : (object)Convert.ToDouble(insert_ExternalPriceProviderForAllELIFlexi.CouponBarrier);

                    }
                    else if (_SolveFor == "COUPON")
                    {
                        g.Rows[i]["EP_StrikePercentage"] = insert_ExternalPriceProviderForAllELIFlexi.strikePerc == "" ? DBNull.Value : (object)Convert.ToDouble(insert_ExternalPriceProviderForAllELIFlexi.strikePerc);
                        g.Rows[i]["EP_OfferPrice"] = insert_ExternalPriceProviderForAllELIFlexi.PricePerc == "" ? DBNull.Value : (object)Convert.ToDouble(insert_ExternalPriceProviderForAllELIFlexi.PricePerc);
                        g.Rows[i]["EP_CouponBarrier"] = insert_ExternalPriceProviderForAllELIFlexi.CouponBarrier == "" ? DBNull.Value : (object)Convert.ToDouble(insert_ExternalPriceProviderForAllELIFlexi.CouponBarrier);
                    }
                    else if (_SolveFor == "PRICE")
                    {
                        g.Rows[i]["EP_StrikePercentage"] = insert_ExternalPriceProviderForAllELIFlexi.strikePerc == "" ? DBNull.Value : (object)Convert.ToDouble(insert_ExternalPriceProviderForAllELIFlexi.strikePerc);
                        g.Rows[i]["EP_CouponPercentage"] = insert_ExternalPriceProviderForAllELIFlexi.CouponPerc;
                        g.Rows[i]["EP_CouponBarrier"] = insert_ExternalPriceProviderForAllELIFlexi.CouponBarrier == "" ? DBNull.Value : (object)Convert.ToDouble(insert_ExternalPriceProviderForAllELIFlexi.CouponBarrier);

                    }
                    else if (_SolveFor == "COUPONBARRIER")
                    {
                        g.Rows[i]["EP_StrikePercentage"] = insert_ExternalPriceProviderForAllELIFlexi.strikePerc == "" ? DBNull.Value : (object)Convert.ToDouble(insert_ExternalPriceProviderForAllELIFlexi.strikePerc);
                        g.Rows[i]["EP_CouponPercentage"] = insert_ExternalPriceProviderForAllELIFlexi.CouponPerc;
                        g.Rows[i]["EP_OfferPrice"] = insert_ExternalPriceProviderForAllELIFlexi.PricePerc == "" ? DBNull.Value : (object)Convert.ToDouble(insert_ExternalPriceProviderForAllELIFlexi.PricePerc);

                    }
                    else if (_SolveFor == "BARRIERPRICE")
                    {
                        g.Rows[i]["EP_StrikePercentage"] = insert_ExternalPriceProviderForAllELIFlexi.strikePerc == "" ? DBNull.Value : (object)Convert.ToDouble(insert_ExternalPriceProviderForAllELIFlexi.strikePerc);
                        g.Rows[i]["EP_CouponPercentage"] = insert_ExternalPriceProviderForAllELIFlexi.CouponPerc;
                        g.Rows[i]["EP_OfferPrice"] = insert_ExternalPriceProviderForAllELIFlexi.PricePerc == "" ? DBNull.Value : (object)Convert.ToDouble(insert_ExternalPriceProviderForAllELIFlexi.PricePerc);
                        g.Rows[i]["EP_CouponBarrier"] = insert_ExternalPriceProviderForAllELIFlexi.CouponBarrier == "" ? DBNull.Value : (object)Convert.ToDouble(insert_ExternalPriceProviderForAllELIFlexi.CouponBarrier);
                    }

                    g.Rows[i]["ER_TradeDate"] = insert_ExternalPriceProviderForAllELIFlexi.TradeDate;
                    // The type check ignores case. ELI clears the guaranteed-duration fields,
                    // ELIDD fills them with GuaranteedPeriods in months, and any other type leaves
                    // them unset.
                    if (insert_ExternalPriceProviderForAllELIFlexi.Type.ToUpper() == "ELI")
                    {
                        g.Rows[i]["ER_GuaranteedDuration"] = "";
                        g.Rows[i]["ER_GuaranteedDurationType"] = "";
                    }
                    if (insert_ExternalPriceProviderForAllELIFlexi.Type.ToUpper() == "ELIDD")
                    {
                        g.Rows[i]["ER_GuaranteedDuration"] = insert_ExternalPriceProviderForAllELIFlexi.GuaranteedPeriods;
                        g.Rows[i]["ER_GuaranteedDurationType"] = "MONTH";
                    }

                    g.Rows[i]["ER_Mode"] = insert_ExternalPriceProviderForAllELIFlexi.ER_Mode;
                    g.Rows[i]["EP_Lookup_Type"] = insert_ExternalPriceProviderForAllELIFlexi.EP_Lookup_Type;
                    g.Rows[i]["ER_QuoteType"] = "0";
                    g.Rows[i]["ER_BuySell"] = "Buy";
                    // The timestamp is the server's local time in 12-hour form with milliseconds
                    // and an AM/PM marker. The month abbreviation and the marker follow the
                    // current culture.
                    g.Rows[i]["ER_TransactionTime"] = DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss.fff tt");
                    // Product Definition
                    g.Rows[i]["ER_ProductDefinition"] = insert_ExternalPriceProviderForAllELIFlexi.Type + insert_ExternalPriceProviderForAllELIFlexi.strikePerc + "0.0" + g.Rows[i]["ER_UnderlyingCode"].ToString();
                    g.Rows[i]["ER_Text"] = "2012_QR12";
                    g.Rows[i]["ER_Symbol"] = "";
                    g.Rows[i]["ER_Created_By"] = insert_ExternalPriceProviderForAllELIFlexi.UserID;
                    g.Rows[i]["ER_Entity_ID"] = insert_ExternalPriceProviderForAllELIFlexi.Entity_Id;
                    g.Rows[i]["ER_OTC_YN"] = "N";
                    g.Rows[i]["ER_EntityName"] = strEntityName;
                    g.Rows[i]["ER_EmailId"] = "";
                    g.Rows[i]["ER_Branch"] = "";
                    g.Rows[i]["ER_RFQ_RMName"] = "";
                    // Marks every row with this fixed source tag.
                    g.Rows[i]["ER_RFQ_Source"] = "ELI_FLEXI_PRICER";
                    g.Rows[i]["EP_Remark2"] = strSolveFor;
                    // Security Description
                    g.Rows[i]["ER_SecurityDescription"] = insert_ExternalPriceProviderForAllELIFlexi.Type;
                    g.Rows[i]["ER_Interest_Start_Date"] = strInterestStartDate;
                }
                strResult = "";

                // The filled table goes to the DB in one call, and the string that call returns is
                // the operation's result.
                return objDB.DB_Insert_IntoELI_RFQ_Flexi_UDT(g, strbPPID.ToString(), strSolveFor);


            }
            catch (Exception ex)
            {
                if (oLogger != null) oLogger.LogErrorMessage("Error in function 'Insert_ExternalPriceProvider_Response_DetailsForAllELI_Flexi' " + ex.ToString());
                throw new PelroRioServiceException(ex, "Insert_ExternalPriceProvider_Response_DetailsForAllELI_Flexi_UDT");
            }
            finally
            {
                // The DataTables from the currency lookups are disposed here, on both success and
                // failure.
                ProviderNames = null;
                objDB = null;
                strSolveFor = null;
                if (Ccy_Default1 != null)
                { Ccy_Default1.Dispose(); }
                if (Ccy_Default != null)
                { Ccy_Default.Dispose(); }
                if (Ccy_Default2 != null)
                { Ccy_Default2.Dispose(); }
                if (dt_Ccy != null)
                { dt_Ccy.Dispose(); }               

            }
        }



        /// <summary>
        /// The login name both picks the logger and filters the entity query. The result is a
        /// DC_Entity_forLogin array.
        /// </summary>
        public DC_Entity_forLogin[] Get_Entity_ForLogin(string LoginName)
        {
            try
            {
                oLogger = objLog.InitializeClassObject(oLogger, LoginName);
                DB_ELI_Flexi_Pricer objDB = new DB_ELI_Flexi_Pricer(oLogger);
                return objDB.DB_Get_Entity_ForLogin(LoginName).ToList<DC_Entity_forLogin>().ToArray();


            }
            catch (Exception ex)
            {
                if (oLogger != null) oLogger.LogErrorMessage("Error in function 'Get_Entity_ForLogin' " + ex.ToString());
                throw new PelroRioServiceException(ex, "Get_Entity_ForLogin");

            }
            finally { }
        }

        /// <summary>
        /// Returns the DB's bool for the RFQ ID. Failures are thrown, not returned as false.
        /// </summary>
        public bool CheckIfRFQIsCancelled(string RFQ_id, string strUserID)
        {
            try
            {
                oLogger = objLog.InitializeClassObject(oLogger, strUserID);
                DB_ELI_Flexi_Pricer objDB = new DB_ELI_Flexi_Pricer(oLogger);
                return objDB.DB_CheckIfRFQIsCancelled(RFQ_id);


            }
            catch (Exception ex)
            {
                if (oLogger != null) oLogger.LogErrorMessage("Error in function 'DB_CheckIfRFQIsCancelled' " + ex.ToString());
                throw new PelroRioServiceException(ex, "CheckIfRFQIsCancelled");

            }
            finally { }
        }
        /// <summary>
        /// Same shape as CheckIfRFQIsCancelled: the RFQ ID goes in, the DB's bool comes back, and
        /// errors are wrapped.
        /// </summary>
        public bool Checkfor_best_price_RFQ(string RFQ_id, string strUserID)
        {
            try
            {
                oLogger = objLog.InitializeClassObject(oLogger, strUserID);
                DB_ELI_Flexi_Pricer objDB = new DB_ELI_Flexi_Pricer(oLogger);
                return objDB.DB_Checkfor_best_price_RFQ(RFQ_id);


            }
            catch (Exception ex)
            {
                if (oLogger != null) oLogger.LogErrorMessage("Error in function 'Checkfor_best_price_RFQ' " + ex.ToString());
                throw new PelroRioServiceException(ex, "Checkfor_best_price_RFQ");

            }
            finally { }
        }
        // Email Alerts
        public string Insert_RFQ_Email_ELI(string strRFQ, string strEntityID, string strUserID)
        {
            try
            {
                oLogger = objLog.InitializeClassObject(oLogger, strUserID);
                DB_ELI_Flexi_Pricer objDB = new DB_ELI_Flexi_Pricer(oLogger);
                // The user ID goes to the DB call as well as to the logger.
                return objDB.DB_Insert_RFQ_Email_ELI(strRFQ, strEntityID, strUserID);


            }
            catch (Exception ex)
            {
                if (oLogger != null) oLogger.LogErrorMessage("Error in function 'Insert_RFQ_Email_ELI' " + ex.ToString());
                throw new PelroRioServiceException(ex, "Insert_RFQ_Email_ELI");


            }
            finally { }
        }
        /// <summary>
        /// This service operation has the same name as the DB method it calls and passes it both
        /// the entity ID and the user ID.
        /// </summary>
        public string DB_GET_ER_Branch(string strEntityID, string strUserID)
        {
            try
            {
                oLogger = objLog.InitializeClassObject(oLogger, strUserID);
                DB_ELI_Flexi_Pricer objDB = new DB_ELI_Flexi_Pricer(oLogger);
                return objDB.DB_GET_ER_Branch(strEntityID, strUserID);


            }
            catch (Exception exc)
            {

                if (oLogger != null) oLogger.LogErrorMessage("Error in function 'DB_GET_ER_Branch' " + exc.ToString());
                throw new PelroRioServiceException(exc, "DB_GET_ER_Branch");
            }

        }
        public string GetEntityIDFromCode(string strEntityCode, string strUserID)
        {
            try
            {
                oLogger = objLog.InitializeClassObject(oLogger, strUserID);
                DB_ELI_Flexi_Pricer objDB = new DB_ELI_Flexi_Pricer(oLogger);
                // Turns an entity code into the entity ID string the DB returns.
                return objDB.DB_GetEntityIDFromCode(strEntityCode);


            }
            catch (Exception exc)
            {
                if (oLogger != null) oLogger.LogErrorMessage("Error in function 'GetEntityIDFromCode' " + exc.ToString());
                throw new PelroRioServiceException(exc, "GetEntityIDFromCode");

            }

        }

        // Email Alerts
        public string Insert_RFQ_Email_ELIFlexi(string strRFQ, string strEntityID, string strUserID)
        {
            try
            {
                oLogger = objLog.InitializeClassObject(oLogger, strUserID);
                DB_ELI_Flexi_Pricer objDB = new DB_ELI_Flexi_Pricer(oLogger);
                // Same call pattern as Insert_RFQ_Email_ELI, but it calls the DB method with the
                // ELIFlexi suffix.
                return objDB.DB_Insert_RFQ_Email_ELIFlexi(strRFQ, strEntityID, strUserID);


            }
            catch (Exception ex)
            {
                if (oLogger != null) oLogger.LogErrorMessage("Error in function 'Insert_RFQ_Email_ELIFlexi' " + ex.ToString());
                throw new PelroRioServiceException(ex, "Insert_RFQ_Email_ELIFlexi");

            }

        }

        /// <summary>
        /// Passes up to three share codes in one DB call and returns its string unchanged.
        /// </summary>
        public string CheckShareActivation(string share1, string share2, string share3, string strUserID)
        {
            try
            {
                oLogger = objLog.InitializeClassObject(oLogger, strUserID);
                DB_ELI_Flexi_Pricer objDB = new DB_ELI_Flexi_Pricer(oLogger);
                return objDB.DB_CheckShareActivation(share1, share2, share3);


            }
            catch (Exception ex)
            {
                if (oLogger != null) oLogger.LogErrorMessage("Error in function 'CheckShareActivation' " + ex.ToString());
                throw new PelroRioServiceException(ex, "CheckShareActivation");


            }


        }
        /// <summary>
        /// Sends the schedule XML and note ID to the DB insert.
        /// </summary>
        public bool InsertBRIRITORSchedule(string strScheduleXML, string strNoteMasterID, string strUserID)
        {

            try
            {
                oLogger = objLog.InitializeClassObject(oLogger, strUserID);
                DB_ELI_Flexi_Pricer objDB = new DB_ELI_Flexi_Pricer(oLogger);
                return objDB.DB_InsertUBSSchedule(strScheduleXML, strNoteMasterID);

            }
            catch (Exception ex)
            {

                if (oLogger != null) oLogger.LogErrorMessage("Error occured while inserting UBS Schedule : " + ex.ToString());
                // Unlike the other operations, this one does not rethrow. A failure is logged and
                // returned as false, so callers cannot tell an exception apart from a false result
                // from the DB.
                return false;
            }
            finally { }
        }


        /// <summary>
        /// Filters common data by type and also by entity. The rows are returned as Common_Data_DTO
        /// elements.
        /// </summary>
        public Common_Data_DTO[] Get_Common_DataEntityWise(string Data_Type, string Entity_ID, string strUserID)
        {
            try
            {
                oLogger = objLog.InitializeClassObject(oLogger, strUserID);
                DB_ELI_Flexi_Pricer objDB = new DB_ELI_Flexi_Pricer(oLogger);
                return objDB.DB_Get_Common_DataEntityWise(Data_Type, Entity_ID).ToList<Common_Data_DTO>().ToArray();


            }
            catch (Exception ex)
            {
                if (oLogger != null) oLogger.LogErrorMessage("Error in function 'Get_Common_DataEntityWise' " + ex.ToString());
                throw new PelroRioServiceException(ex, "Get_Common_Data");

            }
            finally { }
        }

        public ShareList_DTO[] Get_Share_Details_Json_Flexi_ByFilter(string MarketType, string exchange, string SearchShare, string SelectedShareCode, string ProductCode, string EntityName, string strUserID)
        {
            try
            {
                oLogger = objLog.InitializeClassObject(oLogger, strUserID);
                DB_ELI_Flexi_Pricer objDB = new DB_ELI_Flexi_Pricer(oLogger);
                // Six filters go to the DB call in the declared order. The result is checked for
                // null before conversion.
                DataTable dtResult = objDB.Db_ShareList_FlexiByFilter(MarketType, exchange, SearchShare, SelectedShareCode, ProductCode, EntityName);
                if (dtResult != null)
                {
                    return dtResult.ToList<ShareList_DTO>().ToArray();
                }
                // A null table from the DB gives a null array. A table with no rows gives an empty
                // array.
                return null;


            }
            catch (Exception ex)
            {
                if (oLogger != null) oLogger.LogErrorMessage("Error in function 'Get_Share_Details_Json_Flexi_ByFilter' " + ex.ToString());
                throw new PelroRioServiceException(ex, "Get_Share_Details_Json_Flexi_ByFilter");

            }
            finally { }
        }
    }
}
