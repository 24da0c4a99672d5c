/*
 * Reads the stored rate tables and then rewrites each one in full, using accessors from
 * PELRORIO_DB_FACTORY and SQL text built in a shared StringBuilder. GetYieldCurveData has to run
 * before the Update methods. Each Update method deletes its entire table and then inserts one row
 * per computed date. When the earlier DataTable has the same row count, it copies Rate_BID,
 * Rate_ASK and the date part of Created_At into the new rows by index. UpDateIRSM_ID reads the
 * '20Y' row, so it needs UpdateIRSscheduleInIRSMaster to have run first. A failed statement is
 * logged and the work continues. An exception is logged and rethrown as PelroRioServiceException,
 * except in getHolidayList, which returns false.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Text;

namespace PelroRio.Services.ScheduleService.DbFunctions
{
    public class DataBaseFunctions
    {
        private Logger objLogger = null;
        /// <summary>
        /// Every method builds a new StringBuilder here on entry and sets it to null in finally, so
        /// no SQL text carries from one call to the next.
        /// </summary>
        private StringBuilder strSQL = null;
        /// <summary>
        /// Set from the factory inside each method for the database that method targets, and
        /// cleared in finally like strSQL.
        /// </summary>
        private IFINIQDBAccess oConn = null;

        public DataBaseFunctions(Logger oLogger)
        {
            objLogger = oLogger;
        }

        /// <summary>
        /// Returns true only when the query gives at least one row. HolidayList is replaced by
        /// whatever GetDataTable returns, and any exception is logged and returned as false rather
        /// than thrown.
        /// </summary>
        public bool getHolidayList(string queryPart, ref DataTable HolidayList)
        {
            strSQL = new StringBuilder("");
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                // queryPart goes in word for word after "where", so the caller must pass a
                // complete condition. distinct together with CONVERT(Date, ...) turns several
                // entries on the same day into one date.
                strSQL.Append("Select distinct CONVERT(Date,HolidayDate) HolidayDate from " + PELRORIO_DBN.Instance().DefinitionDBName);
                strSQL.Append("..HolidayCalendar where " + queryPart);

                HolidayList = oConn.GetDataTable(strSQL.ToString());
                if (HolidayList == null || HolidayList.Rows.Count == 0)
                    return false;
                else
                    return true;
            }
            catch (Exception oError)
            {
                objLogger.LogErrorMessage(oError.Message);
                return false;
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Replaces RatesYieldCurve_IRS_Schedule with chained periods for two legs. Fixed rows get
        /// flag 1 and a NULL fixing end. Float rows get flag 0 and the fixing end at the same
        /// index. With fixed dates [A, B, C], the rows are (TN, A), (A, B) and (B, C).
        /// strFlFixingEndDate is read at index i next to strFlPaymentDate, so it needs at least as
        /// many entries.
        /// </summary>
        public void UpdateIRSscheduleInDB(string strSystemDate, string strTNDate, string[] strFixedPaymentDate,
                                                string[] strFlPaymentDate, string[] strFlFixingEndDate)
        {
            strSQL = new StringBuilder("");
            try
            {
                objLogger.WriteMethodBeginDebugSymbol();

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);

                strSQL.Append("DELETE FROM ").Append(PELRORIO_DBN.Instance().RatesDBName).Append("..RatesYieldCurve_IRS_Schedule ");
                // A failed delete is only logged; the fixed and float inserts below still run.
                if (!oConn.ExecuteSQL(strSQL.ToString()))
                {
                    objLogger.LogErrorMessage(@"Error in deleting data from RatesYieldCurve_IRS_Schedule ");
                }

                for (int i = 0; i < strFixedPaymentDate.Length; i++)
                {
                    // No earlier payment date exists for the first period, so that period opens on
                    // strTNDate.
                    if (i == 0)
                    {
                        strSQL.Clear();
                        strSQL.Append("Insert into ").Append(PELRORIO_DBN.Instance().RatesDBName).Append("..RatesYieldCurve_IRS_Schedule values('9',");
                        strSQL.Append("CONVERT(datetime,'" + strSystemDate + "',101),CONVERT(datetime,'" + strTNDate + "',101),CONVERT(datetime,'" + strFixedPaymentDate[i] + "',101),NULL,1,'IRS','',GETDATE(),'','','','','',GETDATE(),'')");
                    }
                    else
                    {
                        strSQL.Clear();
                        strSQL.Append("Insert into ").Append(PELRORIO_DBN.Instance().RatesDBName).Append("..RatesYieldCurve_IRS_Schedule values('9',");
                        // Later periods start on the payment date just before them, so the rows
                        // cover the leg without gaps.
                        strSQL.Append("CONVERT(datetime,'" + strSystemDate + "',101),CONVERT(datetime,'" + strFixedPaymentDate[i - 1] + "',101),CONVERT(datetime,'" + strFixedPaymentDate[i] + "',101),NULL,1,'IRS','',GETDATE(),'','','','','',GETDATE(),'')");
                    }
                    // Each row is a separate statement. If one insert fails, it is logged and the
                    // loop goes on to the next date.
                    if (!oConn.ExecuteSQL(strSQL.ToString()))
                    {
                        objLogger.LogErrorMessage(@"Error while inserting data into RatesYieldCurve_IRS_Schedule ");
                    }
                }

                // The float leg follows the fixed-leg pattern and is chained on its own payment
                // dates, starting again from strTNDate.
                for (int i = 0; i < strFlPaymentDate.Length; i++)
                {
                    if (i == 0)
                    {
                        strSQL.Clear();
                        strSQL.Append("Insert into ").Append(PELRORIO_DBN.Instance().RatesDBName).Append("..RatesYieldCurve_IRS_Schedule values('9',");
                        strSQL.Append("CONVERT(datetime,'" + strSystemDate + "',101),CONVERT(datetime,'" + strTNDate + "',101),CONVERT(datetime,'" + strFlPaymentDate[i] + "',101),CONVERT(datetime,'" + strFlFixingEndDate[i] + "',101),0,'IRS','',GETDATE(),'','','','','',GETDATE(),'')");
                    }
                    else
                    {
                        strSQL.Clear();
                        strSQL.Append("Insert into ").Append(PELRORIO_DBN.Instance().RatesDBName).Append("..RatesYieldCurve_IRS_Schedule values('9',");
                        strSQL.Append("CONVERT(datetime,'" + strSystemDate + "',101),CONVERT(datetime,'" + strFlPaymentDate[i - 1] + "',101),CONVERT(datetime,'" + strFlPaymentDate[i] + "',101),CONVERT(datetime,'" + strFlFixingEndDate[i] + "',101),0,'IRS','',GETDATE(),'','','','','',GETDATE(),'')");
                    }
                    if (!oConn.ExecuteSQL(strSQL.ToString()))
                    {
                        objLogger.LogErrorMessage(@"Error while inserting data into RatesYieldCurve_IRS_Schedule ");
                    }
                }

                return;
            }
            catch (Exception oError)
            {
                objLogger.LogErrorMessage(oError.Message);
                // The original exception travels inside the wrapper. finally still writes the end
                // marker and clears the fields.
                throw new PelroRioServiceException(oError);
            }
            finally
            {
                objLogger.WriteMethodEndDebugSymbol();
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Rebuilds RatesYieldCurve_IRS_Master with one USD row per entry in tenorList. Each row
        /// has a label such as '5Y' and a maturity taken from the fixed payment dates.
        /// </summary>
        public void UpdateIRSscheduleInIRSMaster(string strTNDate, string[] strFixedPayementDate, List<short> tenorList, DataTable dtIRS)
        {
            strSQL = new StringBuilder("");
            int i;
            DateTime dt = new DateTime();
            string strBid = "";
            string strAsk = "";
            string strCreatedDate = "";
            try
            {
                objLogger.WriteMethodBeginDebugSymbol();

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);

                strSQL.Clear();
                strSQL.Append("DELETE FROM ").Append(PELRORIO_DBN.Instance().RatesDBName).Append("..RatesYieldCurve_IRS_Master");
                if (!oConn.ExecuteSQL(strSQL.ToString()))
                {
                    objLogger.LogErrorMessage(@"Error in deleting data from RatesYieldCurve_IRS_Master ");
                }

                strSQL.Clear();
                for (i = 0; i < tenorList.Count; i++)
                {
                    // Rates are copied only when dtIRS has exactly one row per tenor, because row
                    // i is paired with tenorList[i] by position. Otherwise bid, ask and created
                    // date stay as empty strings in every row.
                    if (dtIRS != null && dtIRS.Rows.Count == tenorList.Count)
                    {
                        // A DBNull rate cell becomes an empty string through ToString.
                        if (dtIRS.Rows[i]["Rate_ASK"] != null)
                            strAsk = dtIRS.Rows[i]["Rate_ASK"].ToString();
                        if (dtIRS.Rows[i]["Rate_BID"] != null)
                            strBid = dtIRS.Rows[i]["Rate_BID"].ToString();
                        if (dtIRS.Rows[i]["Created_At"] != null && dtIRS.Rows[i]["Created_At"] != DBNull.Value)
                        {
                            dt = Convert.ToDateTime(dtIRS.Rows[i]["Created_At"]);
                            //Below 2 lines will remove the time part from the Date present in the string and will return only date.
                            dt = dt.Date;
                            strCreatedDate = dt.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                        }
                    }


                    strSQL.Clear();
                    strSQL.Append("Insert into ").Append(PELRORIO_DBN.Instance().RatesDBName).Append("..RatesYieldCurve_IRS_Master values('USD',");
                    strSQL.Append("'" + strTNDate + "',");
                    // Index tenor*2-1 picks the tenor's date from the fixed list. For example,
                    // tenor 5 gives index 9, the tenth fixed date. A tenor must be at least 1 and
                    // no larger than half the array length; Schedule sizes that array as
                    // IRSMaxLength*2.
                    strSQL.Append("'" + strFixedPayementDate[tenorList[i] * 2 - 1] + "',");
                    // This label text is what UpDateIRSM_ID later looks up as '20Y'.
                    strSQL.Append("'" + tenorList[i].ToString() + "Y',");
                    strSQL.Append("'','IRS','','" + strBid + "','" + strAsk + "','','" + strCreatedDate + "','','','','','',GETDATE(),'')");

                    if (!oConn.ExecuteSQL(strSQL.ToString()))
                    {
                        objLogger.LogErrorMessage(@"Error while inserting data into RatesYieldCurve_IRS_Master ");
                    }
                }

                return;
            }
            catch (Exception oError)
            {
                objLogger.LogErrorMessage(oError.Message);
                throw new PelroRioServiceException(oError);
            }
            finally
            {
                objLogger.WriteMethodEndDebugSymbol();
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Rebuilds RatesYieldCurve_EDF with one USD row per entry in strMaturityED.
        /// strMaturityDepo and strMatLIBfrmMatED are read at the same index and need at least as
        /// many entries. Schedule passes the computed start dates and end dates in those two
        /// places.
        /// </summary>
        public void UpdateEDFscheduleInDB(string[] strMaturityED, string[] strMaturityDepo, string[] strMatLIBfrmMatED, DataTable dtEDF)
        {
            strSQL = new StringBuilder("");
            int i;
            DateTime dt = new DateTime();
            string strBid = "";
            string strAsk = "";
            string strCreatedDate = "";
            try
            {
                objLogger.WriteMethodBeginDebugSymbol();

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);

                strSQL.Clear();
                strSQL.Append("DELETE FROM ").Append(PELRORIO_DBN.Instance().RatesDBName).Append("..RatesYieldCurve_EDF");
                if (!oConn.ExecuteSQL(strSQL.ToString()))
                {
                    objLogger.LogErrorMessage(@"Error in deleting data from RatesYieldCurve_EDF ");
                }
                strSQL.Clear();

                // Both label arrays are filled in a first pass, one entry per maturity, and the
                // insert loop then reads them by index.
                StringBuilder[] code = new StringBuilder[strMaturityED.Length];
                StringBuilder[] bloomberg = new StringBuilder[strMaturityED.Length];

                for (i = 0; i < strMaturityED.Length; i++)
                {
                    // A running label by position: the first row gets GEc1, the second GEc2, and
                    // so on.
                    code[i] = new StringBuilder("GEc" + (i + 1).ToString());
                    bloomberg[i] = new StringBuilder("GE");
                    // The maturity's month picks one letter. A month other than 3, 6, 9 or 12 adds
                    // no letter.
                    if (Convert.ToDateTime(strMaturityED[i]).Month == 3) //March
                        bloomberg[i].Append("H");
                    else if (Convert.ToDateTime(strMaturityED[i]).Month == 6) //June
                        bloomberg[i].Append("M");
                    else if (Convert.ToDateTime(strMaturityED[i]).Month == 9) //Sep
                        bloomberg[i].Append("U");
                    else if (Convert.ToDateTime(strMaturityED[i]).Month == 12) //Dec
                        bloomberg[i].Append("Z");
                    // In a yyyy-MM-dd string, the character at index 3 is the last digit of the
                    // year. So a March maturity in a year ending in 5 gives GEH5.
                    bloomberg[i].Append(strMaturityED[i][3]);
                    bloomberg[i].Append("\0");
                }



                for (i = 0; i < strMaturityED.Length; i++)
                {
                    // Same rule as the IRS master: rates are copied only when the stored table has
                    // one row per maturity.
                    if (dtEDF != null && dtEDF.Rows.Count == strMaturityED.Length)
                    {
                        if (dtEDF.Rows[i]["Rate_ASK"] != null)
                            strAsk = dtEDF.Rows[i]["Rate_ASK"].ToString();
                        if (dtEDF.Rows[i]["Rate_BID"] != null)
                            strBid = dtEDF.Rows[i]["Rate_BID"].ToString();
                        if (dtEDF.Rows[i]["Created_At"] != null && dtEDF.Rows[i]["Created_At"] != DBNull.Value)
                        {
                            dt = Convert.ToDateTime(dtEDF.Rows[i]["Created_At"]);
                            //Below 2 lines will remove the time part from the Date present in the string and will return only date.
                            dt = dt.Date;
                            strCreatedDate = dt.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                        }
                    }

                    strSQL.Clear();
                    strSQL.Append("Insert into ").Append(PELRORIO_DBN.Instance().RatesDBName).Append("..RatesYieldCurve_EDF values('USD','");
                    // These three dates are written as they are given, without the
                    // CONVERT(datetime, ..., 101) wrapping used by the schedule and LIBOR inserts.
                    strSQL.Append(strMaturityED[i] + "','" + strMaturityDepo[i] + "','" + strMatLIBfrmMatED[i]);
                    strSQL.Append("','" + code[i] + "','" + bloomberg[i]);
                    strSQL.Append("','EDF','','" + strBid + "','" + strAsk + "','','" + strCreatedDate + "','','','','','','',GETDATE(),'')");

                    if (!oConn.ExecuteSQL(strSQL.ToString()))
                    {
                        objLogger.LogErrorMessage(@"Error while inserting data into RatesYieldCurve_EDF ");
                    }
                }

                return;
            }
            catch (Exception oError)
            {
                objLogger.LogErrorMessage(oError.Message);
                throw new PelroRioServiceException(oError);
            }
            finally
            {
                objLogger.WriteMethodEndDebugSymbol();
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Rebuilds RatesYieldCurve_LIBOR with one USD row per maturity. Rows are labelled by
        /// position from O/N through 12M and typed MM or LIBOR by the same position.
        /// </summary>
        public void UpdateLIBORscheduleInDB(string strSystemDate, string strONDate, string strTNDate,
                                                string strFixingStartDate, string[] strMaturityLIBOR, DataTable dtLibor)
        {
            strSQL = new StringBuilder("");
            int i;
            string strBid = "";
            string strAsk = "";
            string strCreatedDate = "";
            DateTime dt = new DateTime();

            try
            {
                objLogger.WriteMethodBeginDebugSymbol();

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);

                strSQL.Clear();
                strSQL.Append("DELETE FROM ").Append(PELRORIO_DBN.Instance().RatesDBName).Append("..RatesYieldCurve_LIBOR");
                if (!oConn.ExecuteSQL(strSQL.ToString()))
                {
                    objLogger.LogErrorMessage(@"Error in deleting data from RatesYieldCurve_LIBOR ");
                }

                strSQL.Clear();

                // code and strInstrumentType each have 15 entries and are read at the same index
                // as strMaturityLIBOR. A 16th maturity would index past them, and the run would
                // end in PelroRioServiceException.
                string[] code = new string[15];
                code[0] = "O/N";
                code[1] = "T/N";
                code[2] = "1W";
                code[3] = "1M";
                code[4] = "2M";
                code[5] = "3M";
                code[6] = "4M";
                code[7] = "5M";
                code[8] = "6M";
                code[9] = "7M";
                code[10] = "8M";
                code[11] = "9M";
                code[12] = "10M";
                code[13] = "11M";
                code[14] = "12M";

                // The first three rows are money-market and every later one is LIBOR.
                string[] strInstrumentType = { "MM", "MM", "MM", "LIBOR", "LIBOR", "LIBOR", "LIBOR", "LIBOR", "LIBOR", "LIBOR", "LIBOR", "LIBOR", "LIBOR", "LIBOR", "LIBOR" };

                for (i = 0; i < strMaturityLIBOR.Length; i++)
                {
                    // Rates are copied only when dtLibor has one row per maturity.
                    // GetYieldCurveData orders those rows by Maturity_Date, so they line up with
                    // the short-to-long labels.
                    if (dtLibor != null && dtLibor.Rows.Count == strMaturityLIBOR.Length)
                    {
                        if (dtLibor.Rows[i]["Rate_ASK"] != null)
                            strAsk = dtLibor.Rows[i]["Rate_ASK"].ToString();
                        if (dtLibor.Rows[i]["Rate_BID"] != null)
                            strBid = dtLibor.Rows[i]["Rate_BID"].ToString();
                        if (dtLibor.Rows[i]["Created_At"] != null && dtLibor.Rows[i]["Created_At"] != DBNull.Value)
                        {
                            dt = Convert.ToDateTime(dtLibor.Rows[i]["Created_At"]);
                            //Below 2 lines will remove the time part from the Date present in the string and will return only date.
                            dt = dt.Date;
                            strCreatedDate = dt.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                        }
                    }


                    // Start dates are chained for the short tenors. O/N starts on the system date,
                    // T/N on the O/N date, 1W on the T/N date, and every longer tenor on
                    // strFixingStartDate.
                    if (i == 0)
                    {
                        strSQL.Clear();
                        strSQL.Append("Insert into ").Append(PELRORIO_DBN.Instance().RatesDBName).Append("..RatesYieldCurve_LIBOR values ('USD',");
                        strSQL.Append("CONVERT(datetime,'" + strSystemDate + "',101),CONVERT(datetime,'" + strMaturityLIBOR[i]);
                        strSQL.Append("',101),'" + code[i] + "','','" + strInstrumentType[i]);
                        strSQL.Append("','','" + strBid + "','" + strAsk + "','','" + strCreatedDate + "','','','','','',GETDATE(),'')");
                    }
                    else if (i == 1)
                    {
                        strSQL.Clear();
                        strSQL.Append("Insert into ").Append(PELRORIO_DBN.Instance().RatesDBName).Append("..RatesYieldCurve_LIBOR values ('USD',");
                        strSQL.Append("CONVERT(datetime,'" + strONDate + "',101),CONVERT(datetime,'" + strMaturityLIBOR[i]);
                        strSQL.Append("',101),'" + code[i] + "','','" + strInstrumentType[i]);
                        strSQL.Append("','','" + strBid + "','" + strAsk + "','','" + strCreatedDate + "','','','','','',GETDATE(),'')");
                    }
                    else if (i == 2)
                    {
                        strSQL.Clear();
                        strSQL.Append("Insert into ").Append(PELRORIO_DBN.Instance().RatesDBName).Append("..RatesYieldCurve_LIBOR values ('USD',");
                        strSQL.Append("CONVERT(datetime,'" + strTNDate + "',101),CONVERT(datetime,'" + strMaturityLIBOR[i]);
                        strSQL.Append("',101),'" + code[i] + "','','" + strInstrumentType[i]);
                        strSQL.Append("','','" + strBid + "','" + strAsk + "','','" + strCreatedDate + "','','','','','',GETDATE(),'')");
                    }
                    else
                    {
                        strSQL.Clear();
                        strSQL.Append("Insert into ").Append(PELRORIO_DBN.Instance().RatesDBName).Append("..RatesYieldCurve_LIBOR values ('USD',");
                        strSQL.Append("CONVERT(datetime,'" + strFixingStartDate + "',101),CONVERT(datetime,'" + strMaturityLIBOR[i]);
                        strSQL.Append("',101),'" + code[i] + "','','" + strInstrumentType[i]);
                        strSQL.Append("','','" + strBid + "','" + strAsk + "','','" + strCreatedDate + "','','','','','',GETDATE(),'')");
                    }
                    // A failed insert is logged and the next maturity is still written.
                    if (!oConn.ExecuteSQL(strSQL.ToString()))
                    {
                        objLogger.LogErrorMessage(@"Error in inserting data into RatesYieldCurve_LIBOR ");
                    }
                }


                return;
            }
            catch (Exception oError)
            {
                objLogger.LogErrorMessage(oError.Message);
                throw new PelroRioServiceException(oError);
            }
            finally
            {
                objLogger.WriteMethodEndDebugSymbol();
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Sets IRSM_ID on every row of RatesYieldCurve_IRS_Schedule to the ID of the master row
        /// labelled '20Y'. The update has no where clause, so it applies to all rows.
        /// </summary>
        public void UpDateIRSM_ID()
        {
            strSQL = new StringBuilder("");

            try
            {
                objLogger.WriteMethodBeginDebugSymbol();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                DataTable dtIRSMasterID = new DataTable();

                strSQL.Append("Select ID from ").Append(PELRORIO_DBN.Instance().RatesDBName).Append("..RatesYieldCurve_IRS_Master where Maturity_Label = '20Y'");
                dtIRSMasterID = oConn.GetDataTable(strSQL.ToString());

                strSQL.Clear();

                // If no 20Y tenor was inserted into the master, nothing is updated and only an
                // error is logged. If several rows match, the first row's ID is used.
                if (dtIRSMasterID.Rows.Count > 0)
                {
                    int iId = Convert.ToInt32(dtIRSMasterID.Rows[0]["ID"]);
                    if (iId.ToString() != null)
                        strSQL.Append("Update ").Append(PELRORIO_DBN.Instance().RatesDBName).Append("..RatesYieldCurve_IRS_Schedule set IRSM_ID = " + iId.ToString());
                    if (!oConn.ExecuteSQL(strSQL.ToString()))
                    {
                        objLogger.LogErrorMessage(@"Error while updating IRSM_ID into RatesYieldCurve_IRS_Schedule ");
                    }
                }
                else
                {
                    objLogger.LogErrorMessage(@"No data found in RatesYieldCurve_IRS_Master with Maturity_Label = '20Y' ");
                }


                return;
            }
            catch (Exception oError)
            {
                objLogger.LogErrorMessage(oError.Message);
                throw new PelroRioServiceException(oError);
            }
            finally
            {
                objLogger.WriteMethodEndDebugSymbol();
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Loads the current LIBOR, EDF and IRS master rows before the Update methods delete them.
        /// The ref tables are replaced with the results, so the caller keeps the rates that are
        /// copied back in later.
        /// </summary>
        internal void GetYieldCurveData(ref DataTable dtLIBOR, ref DataTable dtEDF, ref DataTable dtIRS)
        {
            try
            {
                objLogger.WriteMethodBeginDebugSymbol();
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);

                strSQL.Append("SELECT * FROM ").Append(PELRORIO_DBN.Instance().RatesDBName).Append("..RatesYieldCurve_LIBOR order by Maturity_Date");
                dtLIBOR = oConn.GetDataTable(strSQL.ToString());
                strSQL.Clear();

                // EDF rows are sorted by Start_Date and the other two by Maturity_Date. The Update
                // methods pair rows by index with computed dates that are in that same order.
                strSQL.Append("SELECT * FROM ").Append(PELRORIO_DBN.Instance().RatesDBName).Append("..RatesYieldCurve_EDF order by Start_Date");
                dtEDF = oConn.GetDataTable(strSQL.ToString());
                strSQL.Clear();

                strSQL.Append("SELECT * FROM ").Append(PELRORIO_DBN.Instance().RatesDBName).Append("..RatesYieldCurve_IRS_MASTER order by Maturity_Date");
                dtIRS = oConn.GetDataTable(strSQL.ToString());

                return;
            }
            catch (Exception oError)
            {
                objLogger.LogErrorMessage(oError.Message);
                throw new PelroRioServiceException(oError);
            }
            finally
            {
                objLogger.WriteMethodEndDebugSymbol();
                oConn = null;
                strSQL = null;
            }
        }

    }
}
