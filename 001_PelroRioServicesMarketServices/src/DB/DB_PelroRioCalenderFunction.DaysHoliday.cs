/*
 * Reads and writes the holiday calendar, the date look-up audit trail, the active FX currencies
 * and the pair holiday volatility rows. Every method shares the class's oConn accessor and
 * parameters list, making the accessor only when none is set yet. Each query names its database in
 * the table name (Db..Table), so it works whichever database the accessor was made for. Dates go
 * to the database as strings formatted by Core_Date and are converted in SQL.
 * DB_InsertUpdateHolidayCalander writes HolidayCalendar rows day by day inside one transaction and
 * records each change in HolidayCalendar_Log with an audit ID and a per-row sequence number.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.VisualBasic;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Timezone;
using System.Linq;
using System.Text;

namespace PelroRio.Services.MarketServices.DB
{
    // The holiday calendar reads and writes that Market.YieldCurveAndCalender.cs calls, which 001's DB_PelroRioCalenderFunction lacked:
    // moved from 161's version of the class (161_PelroRioServicesMarketServicesSp/src/DB/DB_PelroRioCalenderFunction.2.cs),
    // with 001's database names, error action and holiday calendar contract.
    partial class DB_PelroRioCalenderFunction
    {
        /// <summary>
        /// Returns the Date_LookUp_Log audit rows joined to their entity's name, highest Audit_ID
        /// first. It returns null both when nothing matches and on any error, including a
        /// strEntityID that is not a whole number, because Convert.ToInt64 throws inside the try.
        /// </summary>
        internal DataTable DB_GetDateLookUpAuditTrail(string strEntityID)
        {
            try
            {
                // Replaces the shared list so that parameters left over from an earlier call on
                // this instance are not sent with this query.
                parameters = new List<IDbDataParameter>();
                DataTable myDataTable = new DataTable("DateLookUpAuditTrail");
                sql = new StringBuilder();

                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // The columns are renamed for display. The CASE expressions turn the IUDType
                // letters I/U/D and the Old_New_Flag letters N/O into words; any other letter
                // yields NULL, since they have no ELSE.
                sql.Append(" SELECT EM.Entity_Name,DLL.Audit_ID  , DLL.Pair_Type as [Pair_Type],DLL.Pair_Code as [Pair_Code],DLL.Transaction_Date as [Transaction_Date],DLL.Transaction_day as [Transaction_day],");
                sql.Append(" DLL.Tenor_Code as [Tenor_Code],DLL.Selection_Priority as [Selection_Priority],DLL.Active_YN as [Active_Y/N],DLL.Negate_YN as [Negate_Y/N],Reverse_YN as [Reverse_Y/N],DLL.Reverse_Pair as [Reverse_Pair],DLL.Spot_Date as [Spot_Date],");
                sql.Append(" DLL.Deposit_Date as[Deposit_Date],DLL.Fixing_Date as [Fixing_Date],DLL.Maturity_Date as [Maturity_Date],DLL.Action,DLL.Updated_By as [Updated_By],DLL.Updated_At as [Updated_At],");
                sql.Append(" DLL.Remark,DLL.Misc1,DLL.Misc2,DLL.Misc3,DLL.Misc4,DLL.Misc5,");
                sql.Append(" Case when DLL.IUDType = 'I' then 'Insert' when DLL.IUDType = 'U' then 'Update'");
                sql.Append(" when DLL.IUDType = 'D' then 'Delete' end   [Inset_Update_Delete_Type],");
                sql.Append(" DLL.AuditActionBy as [AuditAction_By],DLL.AuditActionAt as [AuditAction_At],DLL.AuditMisc1,DLL.AuditMisc2,DLL.AuditMisc3,");
                sql.Append(" case when DLL.Old_New_Flag = 'N' then 'New'");
                sql.Append(" when DLL.Old_New_Flag ='O' then 'Old' end [Old_New_Flag],DLL.AuditIP as [Audit_IP],DLL.SequenceID");

                // The two tables are listed with a comma, so the condition DLL_Entity_ID =
                // EM.Entity_ID in the WHERE clause below is what joins them.
                sql.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Date_LookUp_Log DLL ").Append(DB_Com_Methods.WNLC()).Append(",").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Entity_Master EM ").Append(DB_Com_Methods.WNLC());

                sql.Append(" WHERE ");
                // An entity ID of 0 means every entity: the filter is added only for a nonzero ID.
                // For "12" the clause reads "DLL_Entity_ID = @strEntityID AND DLL_Entity_ID =
                // EM.Entity_ID"; for "0" only the join condition is left. The parameter is bound
                // in both cases.
                if (Convert.ToInt64(strEntityID) != 0)
                {
                    sql.Append(" DLL_Entity_ID = ").Append("@strEntityID").Append(" AND ");
                }
                sql.Append("  DLL_Entity_ID= EM.Entity_ID ");

                // Converting to bigint makes the order numeric, so 10 sorts before 9 in this
                // descending order even when the column holds text.
                sql.Append(" Order By  Convert(bigint,Audit_ID) desc ");
                parameters.Add(oConn.GetINParameter("@strEntityID", strEntityID, DbType.String));

                myDataTable = oConn.GetDataTable(sql.ToString(), parameters.ToArray());

                // An empty result becomes null, so callers must test for null rather than for zero
                // rows.
                if (myDataTable.Rows.Count > 0)
                {
                    return myDataTable;
                }
                else
                {
                    return null;
                }

            }
            catch (Exception)
            {
                return null;
            }

        }


        /// <summary>
        /// Lists the codes of active FX assets, each with a constant Value of 1, in ascending code
        /// order. It returns null when there are none. Errors are rethrown with a message prefix,
        /// and the original exception is kept as the inner one.
        /// </summary>
        public DataTable DB_FillCurrency()
        {
            DataTable myDataTable = new DataTable("FillCurrency");

            StringBuilder sql = new StringBuilder();
            if (oConn == null)
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

            try
            {
                sql = new StringBuilder();

                sql.Append(" SELECT Code as Code,1 as [Value] FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef " + DB_Com_Methods.WNLC() + " Where ActivationFlag=" + 1 + "");
                sql.Append(" AND (TypeMarket ='FX' AND TypeAsset ='FX')");
                sql.Append(" ORDER BY Code ASC");

                myDataTable = oConn.GetDataTable(sql.ToString());

                if (myDataTable.Rows.Count > 0)
                {
                    return myDataTable;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at FillCurrencyCombo :" + ex.Message, ex);
            }
        }


        /// <summary>
        /// Returns HolidayDate and Misc of the holidays of one currency and holiday type whose date
        /// lies between the two dates, both ends included. Unlike the methods above, an empty table
        /// is returned as it is, not as null.
        /// </summary>
        public DataTable DB_FillDaysHoliday(DateTime strStartDate, DateTime strEndDate, string strccy, string strHolidayType)
        {
            if (oConn == null)
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

            try
            {
                parameters = new List<IDbDataParameter>();
                string strSQL = null;
                //@ stands for the parameter
                strSQL = "";


                strSQL = ("SELECT HolidayDate,Misc FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..HolidayCalendar " + DB_Com_Methods.WNLC());
                // Style 106 writes a date as "dd mon yyyy" and leaves out the time, so both sides
                // compare whole days: a holiday stored at 10:00 on the end day still falls inside
                // the range.
                strSQL += (" WHERE CONVERT(smalldatetime,convert(nvarchar(11), HolidayDate,106))");
                strSQL += (" Between(Convert(smalldatetime, Convert(nvarchar(11), @strStartDate, 106)))");
                strSQL += (" AND");
                strSQL += (" CONVERT(smalldatetime,convert(nvarchar(11),@strEndDate,106))");
                strSQL += (" and HolidayCcy = @strccy and HolidayType = @strHolidayType");


                parameters.Add(oConn.GetINParameter("@strccy", strccy, DbType.String));
                parameters.Add(oConn.GetINParameter("@strHolidayType", strHolidayType, DbType.String));
                // Both bounds are bound as strings in Core_Date's format; the SQL converts them
                // back through the same style 106 step.
                parameters.Add(oConn.GetINParameter("@strStartDate", Core_Date.PelroRioDateTime(Convert.ToDateTime(strStartDate)), DbType.String));
                parameters.Add(oConn.GetINParameter("@strEndDate", Core_Date.PelroRioDateTime(Convert.ToDateTime(strEndDate)), DbType.String));

                DataTable theResults = oConn.GetDataTable(strSQL, parameters.ToArray());
                return (theResults);
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at FillCurrencyCombo :" + ex.Message, ex);
            }
        }

        /// <summary>
        /// For each day from strStartDate through strEndDate, every array entry whose Weekday text
        /// equals that day's name sets the day's HolidayCalendar row for strCCy and strHolidayType.
        /// The row is inserted if none exists, with one 'I' log row; otherwise the old values are
        /// logged as 'U'/'O', the row is updated and the new values are logged as 'U'/'N'. The
        /// result is true only when the last write handled succeeded. It is false when no day
        /// matches any entry, and false on any exception.
        /// </summary>
        public bool DB_InsertUpdateHolidayCalander(DataContract.DCHolidayCalendar[] array, DateTime strStartDate, DateTime strEndDate, string strCCy, string strHolidayType, string strUserID, string strCurrentHostIPAddress, long lngEntityID)
        {
            //Below are some of the variables that are declared To Hold data
            string strSQLString = null;
            string strWkdayName = null;
            string strHolidayCalID = null;
            string strSeqSQLString = null;
            string strSeqId = null;
            string strBizDate = null;
            string strAuditId = null;
            DataTable oResultRS = null;
            DataTable loRSHolidayData = null;
            bool blnReturnValue = false;
            int intLoopCount;
            //Getting Bussiness Date From PelroRio Database

            if (oConn == null)
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            try
            {

                strBizDate = "";
                strSeqId = "";
                strHolidayCalID = "";

                // The transaction is begun on the shared accessor before any read or write, so the
                // commits and rollbacks below all act on it.
                oConn.BeginTransaction(OnErrorAction.RollBack);

                // Fills strBizDate with the entity's business date. That date, not the clock,
                // becomes AuditActionAt and Updated_At in the rows written below.
                PelroRioBusinessDate.GetBusinessDate(lngEntityID, ref strBizDate);

                //Looping over for the given weeK
                while (Convert.ToDateTime(Core_Date.PelroRioDate(strStartDate)) <= Convert.ToDateTime(Core_Date.PelroRioDate(strEndDate)))
                {
                    //Strating loop from start date and Increasing each time by 1
                    //Getting the Week Day Name
                    strWkdayName = Microsoft.VisualBasic.DateAndTime.WeekdayName(Convert.ToUInt16(Microsoft.VisualBasic.DateAndTime.DatePart(DateInterval.Weekday, Convert.ToDateTime(strStartDate), Microsoft.VisualBasic.FirstDayOfWeek.Sunday, Microsoft.VisualBasic.FirstWeekOfYear.Jan1)), false, Microsoft.VisualBasic.FirstDayOfWeek.Sunday); 
                    // All entries are checked for each day, so two entries with the same weekday
                    // both act on that day's row.
                    for (intLoopCount = 0; intLoopCount <= array.Count() - 1; intLoopCount++)
                    {
                        //Getting From The Given Data, also
                        //From The Given Date
                        //Mathching it's weekday with the parameter Date range,
                        //if fall inside range go ahead
                        if (array[intLoopCount].Weekday.ToString() == strWkdayName)
                        {
                            // insert 
                            //Getting data from HolidayCalendar For applicable Data Parameters Given
                            strSQLString = "SELECT ID,HolidayCcy, HolidayDate, HolidayName,HolidayType,Misc FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..HolidayCalendar " + DB_Com_Methods.WNLC() + " WHERE HolidayDate = @strStartDate and HolidayCcy = @strCCy and HolidayType = @strHolidayType";

                            parameters = new List<IDbDataParameter>();
                            parameters.Add(oConn.GetINParameter("@strCCy", strCCy, DbType.String));
                            parameters.Add(oConn.GetINParameter("@strHolidayType", strHolidayType, DbType.String));
                            parameters.Add(oConn.GetINParameter("@strStartDate", Core_Date.PelroRioDateTime(Convert.ToDateTime(strStartDate)), DbType.String));

                            loRSHolidayData = oConn.GetDataTable(strSQLString, parameters.ToArray());

                            // When ID is an identity column, the database assigns it and the
                            // INSERT below leaves the ID column and @strID out. Otherwise the
                            // value from GetNextValue is inserted.
                            bool identityValue = oConn.IsIdentitySet(PELRORIO_DBN.Instance().DefinitionDBName, "holidaycalendar", "id");

                            if (loRSHolidayData.Rows.Count == 0)
                            {
                                strHolidayCalID = System.Convert.ToString(DB_Com_Methods.GetNextValue(oConn, "HolidayCalendar", "ID"));

                                //Inserting data into <HolidayCalendar> table
                                strSQLString = "";
                                strSQLString = "INSERT INTO " + PELRORIO_DBN.Instance().DefinitionDBName + "..HolidayCalendar " + DB_Com_Methods.WRLC() + "(";
                                if (!identityValue)
                                {
                                    strSQLString += "ID,";
                                }
                                // HolidayName is filled from the entry's weekday text and Misc
                                // from the entry's HolidayType text; the calendar's type column
                                // gets strHolidayType.
                                strSQLString += "HolidayDate,HolidayCcy,HolidayName,HolidayType, ";
                                strSQLString += " Misc) VALUES (";
                                if (!identityValue)
                                {
                                    strSQLString = strSQLString + " @strID,";
                                }
                                parameters = new List<IDbDataParameter>();
                                strSQLString = strSQLString + " @strStartDate,@strCCy,";
                                strSQLString = strSQLString + "  @strWeekday,@strHolidayType,@strMisc)";
                                parameters.Add(oConn.GetINParameter("@strStartDate", Core_Date.PelroRioDateTime(Convert.ToDateTime(strStartDate)), DbType.String));
                                parameters.Add(oConn.GetINParameter("@strCCy", strCCy, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strWeekday", array[intLoopCount].Weekday.ToString(), DbType.String));
                                parameters.Add(oConn.GetINParameter("@strHolidayType", strHolidayType, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strMisc", array[intLoopCount].HolidayType.ToString(), DbType.String));

                                strSeqSQLString = "";

                                // The next SequenceId for this calendar ID is the highest logged
                                // one plus 1. A NULL maximum (no log rows) or 0 gives 1; a maximum
                                // of 4 gives "5".
                                strSeqSQLString = " SELECT MAX(sequenceID) as 'cnt' from " + PELRORIO_DBN.Instance().DefinitionDBName + "..HolidayCalendar_Log " + DB_Com_Methods.WNLC() + " where HolidayCal_ID=@strID";
                                // @strID goes into the same list that then feeds the INSERT below,
                                // which needs it when ID is not an identity column.
                                parameters.Add(oConn.GetINParameter("@strID", strHolidayCalID, DbType.String));
                                oResultRS = oConn.GetDataTable(strSeqSQLString, parameters.ToArray());

                                if (oResultRS.Rows.Count != 0)
                                {
                                    if (!Information.IsDBNull(oResultRS.Rows[0]["cnt"]))
                                    {
                                        if (System.Convert.ToInt64(oResultRS.Rows[0]["cnt"]) == 0)
                                        {
                                            strSeqId = "1";
                                        }
                                        else
                                        {
                                            strSeqId = System.Convert.ToString(Convert.ToInt64(oResultRS.Rows[0]["cnt"]) + 1);
                                        }
                                    }
                                    else
                                    {
                                        strSeqId = "1";
                                    }
                                }

                                if (oConn.ExecuteSQL(strSQLString, parameters.ToArray()))
                                {
                                    // The log row takes its own AuditID, separate from the
                                    // calendar ID, and is marked IUDType 'I' and Old_New_Flag 'N'.
                                    strAuditId = System.Convert.ToString(DB_Com_Methods.GetNextValue(oConn, "HolidayCalendar_Log", "AuditID"));
                                    parameters = new List<IDbDataParameter>();
                                    strSQLString = "";
                                    strSQLString = strSQLString + " INSERT INTO " + PELRORIO_DBN.Instance().DefinitionDBName + "..HolidayCalendar_Log " + DB_Com_Methods.WRLC() + "(AuditID,HolidayCal_ID, ";
                                    strSQLString = strSQLString + " HolidayCcy, HolidayDate, HolidayName,  ";
                                    strSQLString = strSQLString + " HolidayType,misc,IUDType , ";
                                    strSQLString = strSQLString + " AuditActionBy,AuditActionAt,AuditMisc1,AuditMisc2,AuditMisc3,AuditMisc4,AuditMisc5,";
                                    strSQLString = strSQLString + " AuditIp,Old_New_Flag,SequenceId)  ";
                                    strSQLString = strSQLString + " VALUES(@strAuditId, @strID, ";
                                    strSQLString = strSQLString + " @strCCy,Convert(smalldatetime, @strStartDate), ";
                                    strSQLString = strSQLString + " @strWeekday,  ";
                                    strSQLString = strSQLString + " @strHolidayType,@strMisc,'I', ";
                                    strSQLString = strSQLString + " @strUserID,Convert(smalldatetime, @strBizDate),'','','','','', ";
                                    strSQLString = strSQLString + " @strCurrentHostIPAddress,'N',@strSequenceId)";

                                    parameters.Add(oConn.GetINParameter("@strAuditId", strAuditId, DbType.String));
                                    parameters.Add(oConn.GetINParameter("@strID", strHolidayCalID, DbType.String));
                                    parameters.Add(oConn.GetINParameter("@strCCy", strCCy, DbType.String));
                                    parameters.Add(oConn.GetINParameter("@strStartDate", Core_Date.PelroRioDateTime(Convert.ToDateTime(strStartDate)), DbType.String));
                                    parameters.Add(oConn.GetINParameter("@strWeekday", array[intLoopCount].Weekday.ToString(), DbType.String));
                                    parameters.Add(oConn.GetINParameter("@strMisc", array[intLoopCount].HolidayType.ToString(), DbType.String));
                                    parameters.Add(oConn.GetINParameter("@strHolidayType", strHolidayType, DbType.String));
                                    parameters.Add(oConn.GetINParameter("@strUserID", strUserID, DbType.String));
                                    parameters.Add(oConn.GetINParameter("@strBizDate", strBizDate, DbType.String));
                                    parameters.Add(oConn.GetINParameter("@strCurrentHostIPAddress", strCurrentHostIPAddress, DbType.String));
                                    parameters.Add(oConn.GetINParameter("@strSequenceId", strSeqId, DbType.String));

                                    // When the log insert fails, the transaction is rolled back
                                    // and break leaves only the loop over entries. The outer loop
                                    // still moves on to the next day.
                                    if (oConn.ExecuteSQL(strSQLString, parameters.ToArray()))
                                    {
                                        oConn.CommitTransaction(OnErrorAction.RollBack);
                                    }
                                    else
                                    {
                                        oConn.RollBackTransaction();
                                        break;
                                    }
                                    oConn.CommitTransaction(OnErrorAction.RollBack);
                                    blnReturnValue = true;

                                }
                                else
                                {
                                    // When the calendar insert fails, the work is rolled back and
                                    // the result becomes false. The remaining entries and days are
                                    // still processed.
                                    oConn.RollBackTransaction();
                                    blnReturnValue = false;
                                }
                            }
                            else
                            {
                                //update
                                strSeqSQLString = "";
                                parameters = new List<IDbDataParameter>();

                                strSeqSQLString = " SELECT MAX(sequenceID) as 'cnt' from " + PELRORIO_DBN.Instance().DefinitionDBName + "..HolidayCalendar_Log " + DB_Com_Methods.WNLC() + " where HolidayCal_ID=@strID";
                                // The existing row's ID is taken from the first row found for this
                                // date, currency and type. It keys both the sequence lookup and
                                // the log rows.
                                parameters.Add(oConn.GetINParameter("@strID", loRSHolidayData.Rows[0]["ID"].ToString(), DbType.String));
                                oResultRS = oConn.GetDataTable(strSeqSQLString, parameters.ToArray());

                                if (oResultRS.Rows.Count != 0)
                                {
                                    if (!Information.IsDBNull(oResultRS.Rows[0]["cnt"]))
                                    {
                                        if (System.Convert.ToInt64(oResultRS.Rows[0]["cnt"]) == 0)
                                        {
                                            strSeqId = "1";
                                        }
                                        else
                                        {
                                            strSeqId = System.Convert.ToString(Convert.ToInt64(oResultRS.Rows[0]["cnt"]) + 1);
                                        }
                                    }
                                    else
                                    {
                                        strSeqId = "1";
                                    }
                                }

                                //Inserting Data in to Holiday Calendar log for old entry
                                strAuditId = System.Convert.ToString(DB_Com_Methods.GetNextValue(oConn, "HolidayCalendar_Log", "AuditID"));

                                parameters = new List<IDbDataParameter>();
                                strSQLString = "";
                                strSQLString = strSQLString + " INSERT INTO " + PELRORIO_DBN.Instance().DefinitionDBName + "..HolidayCalendar_Log " + DB_Com_Methods.WRLC() + " (AuditID,HolidayCal_ID, ";
                                strSQLString = strSQLString + " HolidayCcy, HolidayDate, HolidayName, Misc, ";
                                strSQLString = strSQLString + " HolidayType,IUDType , ";
                                strSQLString = strSQLString + " AuditActionBy,AuditActionAt,AuditMisc1,AuditMisc2,AuditMisc3,AuditMisc4,AuditMisc5,";
                                strSQLString = strSQLString + " AuditIp,Old_New_Flag,SequenceId)  ";
                                strSQLString = strSQLString + " VALUES(@strAuditId, @strID, ";

                                strSQLString = strSQLString + " @strOldCcy ,Convert(smalldatetime, @strOldDate), @strOldName,";

                                strSQLString = strSQLString + " @strOldMisc, @strHolidayType,'U', ";

                                strSQLString = strSQLString + " @strUserID,Convert(smalldatetime, @strBizDate),'','','','','', ";

                                strSQLString = strSQLString + " @strCurrentHostIPAddress,'O',@strSequenceId)";


                                parameters.Add(oConn.GetINParameter("@strAuditId", strAuditId, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strID", loRSHolidayData.Rows[0]["ID"].ToString(), DbType.String));
                                parameters.Add(oConn.GetINParameter("@strOldCcy", loRSHolidayData.Rows[0]["HolidayCcy"].ToString(), DbType.String));
                                parameters.Add(oConn.GetINParameter("@strOldDate", loRSHolidayData.Rows[0]["HolidayDate"].ToString(), DbType.String));
                                parameters.Add(oConn.GetINParameter("@strOldName", loRSHolidayData.Rows[0]["HolidayName"].ToString(), DbType.String));
                                parameters.Add(oConn.GetINParameter("@strOldMisc", loRSHolidayData.Rows[0]["Misc"].ToString(), DbType.String));
                                parameters.Add(oConn.GetINParameter("@strHolidayType", strHolidayType, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strUserID", strUserID, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strBizDate", strBizDate, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strCurrentHostIPAddress", strCurrentHostIPAddress, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strSequenceId", strSeqId, DbType.String));

                                // Success commits the old-value log row. Failure sets the result
                                // to false and leaves the entry loop for this day without updating
                                // the row.
                                if (oConn.ExecuteSQL(strSQLString, parameters.ToArray()))
                                {
                                    oConn.CommitTransaction(OnErrorAction.RollBack);
                                    blnReturnValue = true;
                                }
                                else
                                {
                                    blnReturnValue = false;
                                    break;
                                }
                                //Inserting Update data into Holiday Calendar Log
                                strAuditId = System.Convert.ToString(DB_Com_Methods.GetNextValue(oConn, "HolidayCalendar_Log", "AuditID"));
                                strSQLString = "";
                                //Updating the code with update Data
                                parameters = new List<IDbDataParameter>();
                                // The update matches on date and currency only. Every row of that
                                // date and currency therefore takes the new Misc and holiday type,
                                // whatever type it had.
                                strSQLString = "UPDATE " + PELRORIO_DBN.Instance().DefinitionDBName + "..HolidayCalendar " + DB_Com_Methods.WRLC() + " SET Misc=@strMisc";
                                strSQLString = strSQLString + ",HolidayType=@strHolidayType";
                                strSQLString = strSQLString + ",Updated_By=@strUserID";
                                strSQLString = strSQLString + ",Updated_At= Convert(smalldatetime, @strBizDate)";
                                strSQLString = strSQLString + " WHERE HolidayDate=@strStartDate AND HolidayCcy=@strCCy";

                                parameters.Add(oConn.GetINParameter("@strMisc", array[intLoopCount].HolidayType.ToString(), DbType.String));
                                parameters.Add(oConn.GetINParameter("@strHolidayType", strHolidayType, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strUserID", strUserID, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strBizDate", strBizDate, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strCCy", strCCy, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strStartDate", Core_Date.PelroRioDateTime(Convert.ToDateTime(strStartDate)), DbType.String));

                                if (oConn.ExecuteSQL(strSQLString, parameters.ToArray()))
                                {
                                    parameters = new List<IDbDataParameter>();
                                    strSQLString = "";
                                    strSQLString = strSQLString + " INSERT INTO " + PELRORIO_DBN.Instance().DefinitionDBName + "..HolidayCalendar_Log " + DB_Com_Methods.WRLC() + " (AuditID,HolidayCal_ID, ";
                                    strSQLString = strSQLString + " HolidayCcy, HolidayDate, HolidayName, Misc, ";
                                    strSQLString = strSQLString + " HolidayType,IUDType , ";
                                    strSQLString = strSQLString + " AuditActionBy,AuditActionAt,AuditMisc1,AuditMisc2,AuditMisc3,AuditMisc4,AuditMisc5,";
                                    strSQLString = strSQLString + " AuditIp,Old_New_Flag,SequenceId)  ";
                                    strSQLString = strSQLString + " VALUES(@strAuditId, @strID, ";
                                    // The new-value log row repeats what the update wrote, with
                                    // the weekday text as HolidayName, flagged 'U' and 'N'.
                                    strSQLString = strSQLString + " @strCCy,Convert(smalldatetime, @strStartDate), @strWeekday, @strMisc,";
                                    strSQLString = strSQLString + " @strHolidayType,'U', ";
                                    strSQLString = strSQLString + " @strUserID,Convert(smalldatetime, @strBizDate),'','','','','', ";
                                    strSQLString = strSQLString + " @strCurrentHostIPAddress,'N',@strSequenceId)";


                                    parameters.Add(oConn.GetINParameter("@strID", loRSHolidayData.Rows[0]["ID"].ToString(), DbType.String));
                                    // The AuditID for this row comes from a fresh GetNextValue
                                    // call made while the parameter is built.
                                    parameters.Add(oConn.GetINParameter("@strAuditId", System.Convert.ToString(DB_Com_Methods.GetNextValue(oConn, "HolidayCalendar_Log", "AuditID")), DbType.String));
                                    parameters.Add(oConn.GetINParameter("@strCCy", strCCy, DbType.String));
                                    parameters.Add(oConn.GetINParameter("@strStartDate", Core_Date.PelroRioDateTime(Convert.ToDateTime(strStartDate)), DbType.String));
                                    parameters.Add(oConn.GetINParameter("@strWeekday", array[intLoopCount].Weekday.ToString(), DbType.String));
                                    parameters.Add(oConn.GetINParameter("@strMisc", array[intLoopCount].HolidayType.ToString(), DbType.String));
                                    parameters.Add(oConn.GetINParameter("@strHolidayType", strHolidayType, DbType.String));
                                    parameters.Add(oConn.GetINParameter("@strUserID", strUserID, DbType.String));
                                    parameters.Add(oConn.GetINParameter("@strBizDate", strBizDate, DbType.String));
                                    parameters.Add(oConn.GetINParameter("@strCurrentHostIPAddress", strCurrentHostIPAddress, DbType.String));
                                    parameters.Add(oConn.GetINParameter("@strSequenceId", strSeqId, DbType.String));

                                    if (oConn.ExecuteSQL(strSQLString, parameters.ToArray()))
                                    {

                                        oConn.CommitTransaction(OnErrorAction.RollBack);
                                        blnReturnValue = true;

                                    }
                                    else
                                    {
                                        blnReturnValue = false;
                                        break;
                                    }

                                }
                                else
                                {
                                    // When the update fails, the work is rolled back and the
                                    // result becomes false.
                                    oConn.RollBackTransaction();
                                    blnReturnValue = false;
                                }

                            }

                        }


                    }
                    // Adds one day and keeps the time part. A range of three days therefore runs
                    // the weekday check three times.
                    strStartDate = Convert.ToDateTime(Microsoft.VisualBasic.DateAndTime.DateAdd("d", 1, Convert.ToDateTime(strStartDate)));
                }


                // Only the result of the last write handled decides the return value. On false,
                // the shared accessor is dropped so that the next call makes a new one.
                if (blnReturnValue)
                {
                    return blnReturnValue;
                }
                else
                {
                    if (oConn != null)
                    {
                        oConn = null;
                    }
                    return false;
                }
            }
            catch (System.Exception ex)
            {

                // Any exception rolls back the open transaction on the shared accessor and reports
                // false instead of throwing.
                oConn.RollBackTransaction();

                return false;


            }
        }

        /// <summary>
        /// Returns every column of the PairHolidayVolatility rows for one pair and holiday type
        /// whose Holiday_Date falls in the range, both ends included and compared by day. Only rows
        /// with Selection_Priority 100 are returned. The table is returned even when empty, and
        /// errors are rethrown wrapped.
        /// </summary>
        public System.Data.DataTable DB_FillPairDaysHoliday(DateTime strStartDate, DateTime strEndDate, string strccy, string strHolidayType)
        {
            DataTable myDataTable = new DataTable("PairDaysHoliday");
            if (oConn == null)
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

            try
            {
                parameters = new List<IDbDataParameter>();
                string sqlString = null;

                sqlString = "";


                // The extra HolidayDate column is Holiday_Date converted to smalldatetime with
                // style 103, which reads text as dd/mm/yyyy.
                sqlString = sqlString + " SELECT *,CONVERT(smalldatetime, Holiday_Date,103) as HolidayDate FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..PairHolidayVolatility " + DB_Com_Methods.WNLC() + "\r\n";
                sqlString = sqlString + " WHERE Holiday_Pair = @strccy\r\n";
                sqlString = sqlString + " AND CONVERT(smalldatetime,convert(nvarchar(11), Holiday_Date,106))";
                sqlString = sqlString + " Between(Convert(Datetime, Convert(nvarchar(11), @strStartDate, 106)))";
                sqlString = sqlString + " AND";
                sqlString = sqlString + " CONVERT(Datetime,convert(nvarchar(11),@strEndDate,106))";
                sqlString = sqlString + " AND Holiday_Type = @strHolidayType\r\n";
                sqlString = sqlString + " AND Selection_Priority = 100\r\n";


                parameters.Add(oConn.GetINParameter("@strccy", strccy, DbType.String));
                parameters.Add(oConn.GetINParameter("@strStartDate", Core_Date.PelroRioDateTime(Convert.ToDateTime(strStartDate)), DbType.String));
                parameters.Add(oConn.GetINParameter("@strEndDate", Core_Date.PelroRioDateTime(Convert.ToDateTime(strEndDate)), DbType.String));
                parameters.Add(oConn.GetINParameter("@strHolidayType", strHolidayType, DbType.String));


                myDataTable = oConn.GetDataTable(sqlString, parameters.ToArray());
                // Debug.Print writes the row count only in builds that define DEBUG; it has no
                // effect on the result.
                System.Diagnostics.Debug.Print(myDataTable.Rows.Count.ToString());
                return myDataTable;
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at FillDaysHoliday :" + ex.Message, ex);
            }


        }


        /// <summary>
        /// Returns ID, pair, holiday date with the time left out, type and Daily_Volatility for one
        /// pair between two dates, both ends included, ordered by ID and then pair. Any error gives
        /// null.
        /// </summary>
        public DataTable DB_ReadCurrencyDefinition(string I_strFromDate, string I_strToDate,string Ccy_Pair)
        {
            if (oConn == null)
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

            StringBuilder sql = new StringBuilder();

            // The shared parameter list is replaced before the try, so an earlier call's
            // parameters are never sent with this query.
            parameters = new List<IDbDataParameter>();
            try
            {

                DataTable myDataTable = new DataTable("ReadCurrencyDefinition");

                sql = new StringBuilder();

                sql.Append(" SELECT ID, Holiday_Pair,Convert(smalldatetime, Convert(nvarchar, Holiday_Date, 106)) as Holiday_Date, Holiday_Type,Daily_Volatility ");
                sql.Append(" FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..PairHolidayVolatility " + DB_Com_Methods.WNLC() + "");
                sql.Append(" WHERE(Convert(smalldatetime, Convert(nvarchar, Holiday_Date, 106)))");
                // Unlike the methods above, the bounds arrive as raw strings and are read by
                // CONVERT(datetime, ...). Their format is therefore interpreted by the database
                // server's date settings, not by Core_Date.
                sql.Append(" BETWEEN CONVERT(smalldatetime,CONVERT(nvarchar,CONVERT(datetime,@I_strFromDate),106))");
                sql.Append(" AND CONVERT(smalldatetime,CONVERT(nvarchar,CONVERT(datetime,@I_strToDate),106))");
                sql.Append("AND Holiday_Pair =@Ccy_Pair");
                sql.Append(" Order By ID,Holiday_Pair");

                parameters.Add(oConn.GetINParameter("@I_strFromDate", I_strFromDate, DbType.String));
                parameters.Add(oConn.GetINParameter("@I_strToDate", I_strToDate, DbType.String));
                parameters.Add(oConn.GetINParameter("@Ccy_Pair", Ccy_Pair, DbType.String));

                myDataTable = oConn.GetDataTable(sql.ToString(), parameters.ToArray());
                System.Diagnostics.Debug.Print(myDataTable.Rows.Count.ToString());
                return myDataTable;

            }
            catch (Exception ex)
            {
                return null;
            }
        }
    }
}
