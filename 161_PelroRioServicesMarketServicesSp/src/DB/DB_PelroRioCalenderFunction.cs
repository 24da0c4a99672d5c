/*
 * Reads and writes calendar reference data: date lookup rows and entities from the common
 * database, and currency holidays, pair holiday flags and the holiday audit log from the
 * definition database. Every method builds its SQL text in the shared sql field, binds values
 * through the shared parameters list and runs them through the accessor held in oConn, so calls on
 * one instance share that state and must not run at the same time. The read methods catch every
 * exception and return null. DB_UpdateInsertHolidayDef instead wraps and rethrows, and clears
 * oConn when it finishes. It calls DB_HolidayDateExists before each new holiday insert and records
 * every change in HolidayCalendar_Log.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Remoting;
using Microsoft.VisualBasic;
using PelroRio.SVCLib.Core.DB;
using PelroRio.Services.MarketServices.SpreadEngine.DataContract;
using PelroRio.Services.MarketServices.DataContract;
using Core_Date = PelroRio.NDLib.Core.Com.Core_Date;
using Core_String = PelroRio.NDLib.Core.Com.Core_String;

using PelroRio.SVCLib.Core.Timezone;
namespace PelroRio.Services.MarketServices.SpreadEngine.DB
{
    internal partial class DB_PelroRioCalenderFunction
    {
        #region "Function"

        #region DateLookUp

        /// <summary>
        /// Returns date lookup rows joined to their entity name, filtered by entity, transaction
        /// date range and who last updated them, in one of three sort orders. On any exception,
        /// including a null I_strPubDates, it returns null. An empty result comes back as an empty
        /// table rather than null, unlike most other readers here.
        /// </summary>
        internal DataTable DB_GetAllDateLookupDetails(int int_EntityID, bool chkTrasactionDate, string I_TransFrom_Date, string I_TransTo_Date, string I_strPubDates, string I_strSort)
        {
            try
            {
                parameters = new List<IDbDataParameter>();
                DataTable dt = new DataTable("DateLookupDetails");
                sql = new StringBuilder();

                // Each call replaces oConn with a fresh accessor for the common database, so
                // whatever accessor an earlier method left there is not reused.
                oConn = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // A DL_Entity_ID of '0' is shown as 'ANY' instead of an entity name. The constant
                // 'False' Selection column gives each row an unticked selection flag.
                sql.Append(@" SELECT DL.DL_ID, case when DL_Entity_ID ='0' then 'ANY' else EM.Entity_Name end  [Entity_Name],DL.Pair_Type as [Pair_Type],DL.Pair_Code as Pair_Code, convert(smalldatetime,DL.Transaction_Date) as [Transaction_Date], ");
                sql.Append(" DL.Transaction_Day as[Transaction_Day], DL.Tenor_Code as [Tenor_Code], DL.Misc1 as [Value_Days], DL.Selection_Priority as [Selection_Priority], ");
                sql.Append(" DL.Active_YN as [Active_YN], DL.Negate_YN as [Negate_YN], DL.Reverse_YN as[Reverse_YN], DL.Reverse_Pair as[Reverse_Pair],");
                sql.Append(" convert(smalldatetime,DL.Spot_Date) as[Spot_Date], convert(smalldatetime,DL.Deposit_Date) as[Deposit_Date], convert(smalldatetime,DL.Fixing_Date) as [Fixing_Date], convert(smalldatetime,DL.Maturity_Date) [Maturity_Date],");
                sql.Append(" DL.Action as [Action], dl.Updated_By, ");
                // Formats Updated_At with SQL Server style 106 (dd mon yyyy), swaps its spaces for
                // dashes and appends the style 8 time, giving text shaped like dd-Mon-yyyy
                // hh:mi:ss.
                sql.AppendLine(" Replace(convert(varchar(11),convert(datetime,DL.Updated_At),106),' ','-')+ ' ' + CONVERT(varchar, CONVERT(SMALLDATETIME, DL.Updated_At), 8)  as [Updated_At], DL.Remark as [Remark],");
                sql.Append(" DL.Misc2 as [Misc2], DL.Misc3 as [Misc3], DL.Misc4 as [Misc4], DL.Misc5 as [Misc5], EM.Entity_ID as [Entity_ID],'False' as Selection");
                sql.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Date_LookUp DL WITH (NOLOCK) ");
                // A left join keeps lookup rows whose entity is missing from Entity_Master. For
                // those rows Entity_ID comes back null.
                sql.Append(" left join ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Entity_Master EM WITH (READPAST) ");
                sql.Append(" on DL.DL_Entity_ID = EM.Entity_ID ");
                // WHERE 1=1 lets every optional filter below start with AND, whichever of them are
                // present.
                sql.Append(" WHERE 1=1 ");

                // An entity ID of 0 means no entity filter, so rows for all entities are returned.
                if (int_EntityID != 0)
                {
                    sql.Append(" and DL.DL_Entity_ID = ").Append("@int_EntityID").Append(" ");
                }
                // The date bounds are only used when chkTrasactionDate is set. Both ends are
                // inclusive after conversion to smalldatetime.
                if (chkTrasactionDate)
                {
                    sql.Append(" AND DL.Transaction_Date");
                    sql.Append(" BETWEEN convert(smalldatetime,").Append("@I_TransFrom_Date").Append(") ");
                    sql.Append(" AND convert(smalldatetime,").Append("@I_TransTo_Date").Append(") ");

                }
                // The comparison ignores case. EXCLUDE drops rows last updated by SYSTEM, ONLY
                // keeps just those rows, and any other value applies no filter.
                if (I_strPubDates.ToUpper() == "EXCLUDE")
                {
                    sql.Append(" And upper(updated_by) <> 'SYSTEM'");
                }
                else if (I_strPubDates.ToUpper() == "ONLY")
                {
                    sql.Append(" And upper(updated_by) = 'SYSTEM'");
                }
                // An empty sort string orders by DL_ID and then entity. Pair-Maturity and
                // Maturity-Pair are matched without regard to case or surrounding spaces. Any
                // other value adds no ORDER BY, so the row order is whatever the database returns.
                if (I_strSort == "")
                {
                    sql.Append(" Order By DL_ID,DL.DL_Entity_ID ");
                }

                if (I_strSort.Trim().ToUpper() == "Pair-Maturity".Trim().ToUpper())
                {
                    // Maturity_Date is passed through style 106 and back to smalldatetime, so the
                    // sort uses the day only and ignores the time of day.
                    sql.Append(" Order By DL.Pair_Code,CONVERT(SMALLDATETIME, convert(nvarchar,DL.Maturity_Date,106))");
                }
                else if (I_strSort.Trim().ToUpper() == "Maturity-Pair".Trim().ToUpper())
                {
                    sql.Append("Order By CONVERT(SMALLDATETIME, convert(nvarchar,DL.Maturity_Date,106)),DL.Pair_Code");
                }


                // All three parameters are bound on every call, even when the SQL text does not
                // reference them. The entity ID is sent as a string.
                parameters.Add(oConn.GetINParameter("@int_EntityID", int_EntityID.ToString(), DbType.String));
                parameters.Add(oConn.GetINParameter("@I_TransFrom_Date", I_TransFrom_Date, DbType.String));
                parameters.Add(oConn.GetINParameter("@I_TransTo_Date", I_TransTo_Date, DbType.String));
                dt = oConn.GetDataTable(sql.ToString(), parameters.ToArray());

                return dt;

            }
            catch (Exception)
            {
                return null;
            }
        }
        #endregion
        #region Contract
        /// <summary>
        /// Returns active entities (ActiveYN 'y') other than those with the aliases Adm, Aut and
        /// Reg, ordered by name. Code and Value columns come first, followed by every Entity_Master
        /// column. It returns null when no rows match or any error occurs.
        /// </summary>
        internal DataTable DB_GetEntity()
        {
            try
            {
                DataTable dt = new DataTable("Entity_dt");
                //Initialize sql
                sql = new StringBuilder();
                oConn = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                sql.Append("select entity_name as Code ,entity_id as Value  ,* ");
                sql.Append("from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Entity_Master EM with(NOLOCK) where ActiveYN='y' and entity_alias not in ('Adm','Aut','Reg') order by EM.entity_name ASC ");
                dt = oConn.GetDataTable(sql.ToString());

                if (dt.Rows.Count > 0)
                    return dt;
                else
                    return null;
            }

            catch (Exception)
            {
                return null;
            }
        }
        #endregion

        #region HolidayDef
        /// <summary>
        /// Returns the holidays of every currency in the given month and year as currency, day,
        /// month and holiday name, ordered by day and then currency. It returns null when there are
        /// none or when the query fails.
        /// </summary>
        internal DataTable DB_ReadAllCurrencyHoliday(int month, int year)
        {
            try
            {
                parameters = new List<IDbDataParameter>();
                DataTable dt = new DataTable("ReadAllCurrencyHoliday");
                //Initialize sql
                sql = new StringBuilder();
                parameters = new List<IDbDataParameter>();
                oConn = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                sql.Append(@"SELECT HolidayCcy,DAY(HolidayDate) As 'Day',MONTH(HolidayDate) As 'Month',HolidayName as 'Holiday' ");
                sql.Append(@"FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..HolidayCalendar ").Append(DB_Com_Methods.WNLC());
                sql.Append(@" WHERE MONTH(HolidayDate)= ").Append("@month").Append(@" And Year(HolidayDate) = ").Append("@year").Append(@" ORDER BY DAY(HolidayDate) , HolidayCcy");
                // Month and year are bound as strings. The database compares them with the integer
                // results of MONTH() and YEAR().
                parameters.Add(oConn.GetINParameter("@month", month.ToString(), DbType.String));
                parameters.Add(oConn.GetINParameter("@year", year.ToString(), DbType.String));
                dt = oConn.GetDataTable(sql.ToString(), parameters.ToArray());
                if (dt.Rows.Count > 0)
                    return dt;
                else
                    return null;
            }

            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns, for each day of the month, a text summary of a cross pair's value, fixing and
        /// volatility holiday flags. Unlike the other readers, it returns the table even when it is
        /// empty.
        /// </summary>
        internal DataTable DB_ReadAllPairCurrency(int month, int year)
        {
            try
            {
                parameters = new List<IDbDataParameter>();
                DataTable dt = new DataTable("ReadAllPairCurrency");

                sql = new StringBuilder();
                oConn = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                sql.Append("SELECT day(Holiday_date) as 'Day', ");
                // Builds text such as Code(Val=Y,Fix=N,Vol=N). Any null flag is shown as N, so a
                // pair with no flags set reads Val=N,Fix=N,Vol=N.
                sql.Append("CF.Code + '(Val=' + ISNULL(Value_Holiday_YN,'N') + ',Fix=' + ISNULL(Fixing_Holiday_YN,'N') + ',Vol='+ ISNULL(Holiday_Volatility_YN,'N') + ')' ");
                sql.Append("AS Description FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..CrossDef CF").Append(DB_Com_Methods.WNLC()).Append("left outer join ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..PairHolidayVolatility PV ").Append("on  PV.Holiday_Pair=CF.Code" + " WHERE MONTH(Holiday_date)= ").Append("@month").Append(" ");
                sql.Append("And Year(Holiday_date) = " + "@year" + " ORDER BY DAY(Holiday_Date)");

                parameters.Add(oConn.GetINParameter("@month", month.ToString(), DbType.String));
                parameters.Add(oConn.GetINParameter("@year", year.ToString(), DbType.String));
                dt = oConn.GetDataTable(sql.ToString(), parameters.ToArray());
                // After loading, every %%% inside a Description is replaced with ANY, so a
                // wildcard pair code is shown as ANY.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    dt.Rows[i]["Description"] = DB_Com_Methods.Get_Record_Value(dt.Rows[i], "Description").Replace("%%%", "ANY");
                }
                return dt;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns true when HolidayCalendar already holds a row for the same currency on the same
        /// date, compared at smalldatetime precision, with an ID different from I_strId. It returns
        /// false when there is no match and also when the query throws. It replaces oConn, sql and
        /// parameters, so callers must rebuild their SQL after calling it.
        /// </summary>
        private bool DB_HolidayDateExists(int I_strId, string strHolidayDate, string strCcy)
        {
            {
                try
                {
                    parameters = new List<IDbDataParameter>();
                    sql = new StringBuilder();
                    oConn = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                    sql.Append("Select * FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..HolidayCalendar ").Append(DB_Com_Methods.WNLC());
                    sql.Append(@" where Convert(smalldatetime, HolidayDate)= Convert(smalldatetime, ").Append("@strHolidayDate").Append(@") and holidayccy=").Append("@strCcy").Append(@"");
                    // The string form of an int is never empty, so the ID exclusion is always
                    // added. DB_UpdateInsertHolidayDef passes 0, which leaves only a row with ID 0
                    // out of the check.
                    if (I_strId.ToString() != "")
                        sql.Append(" AND ID <> ").Append("@I_strId").Append("");


                    // The date text is normalised by Core_Date.PelroRioDate before binding, so the
                    // database compares it in that form and not as the caller typed it.
                    parameters.Add(oConn.GetINParameter("@strHolidayDate", Core_Date.PelroRioDate(strHolidayDate), DbType.String));
                    parameters.Add(oConn.GetINParameter("@strCcy", strCcy, DbType.String));
                    parameters.Add(oConn.GetINParameter("@I_strId", I_strId.ToString(), DbType.String));

                    if (oConn.GetDataTable(sql.ToString(), parameters.ToArray()).Rows.Count > 0)
                        return true;
                    else
                        return false;
                }


                catch (Exception ex)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Saves the selected rows of a holiday grid. A row with an ID updates that HolidayCalendar
        /// row; a row with an empty ID inserts a new one. Every change is also logged in
        /// HolidayCalendar_Log. The returned success flag is cleared when any selected row fails
        /// validation or is a duplicate. Any exception is wrapped and rethrown.
        /// </summary>
        internal DCHolidayReturnValue DB_UpdateInsertHolidayDef(Int32 EntityID, String UserID,
            String CurrentHostIPAddress, String globalServerDate, DCHoliday[] grdHolidayDef, DCCheckBox[] dtCheckBox)
        {
            DCHolidayReturnValue dcHolidayReturnValue = new DCHolidayReturnValue();
            dcHolidayReturnValue.success = true;
            DataTable dt = new DataTable();
            int intMaxAuditId = 0;
            string strDefiID = "0";
            int AuditCounter = 0;

            StringBuilder sqlAud;
            string strCcy = "";
            string strHolidayType = "";
            string strHolidayDate = "";
            string strHolidayName = "";
            string strMisc = "";
            string CurrentBusinessDate = "";
            bool blnIsmandatory = false;
            int intupdates = 0;
            int intInserts = 0;
            CurrentBusinessDate = "";
            strHolidayType = "";
            strHolidayDate = "";
            // Null user and IP values become empty strings, so the audit columns always get text.
            UserID = UserID ?? "";
            CurrentHostIPAddress = CurrentHostIPAddress ?? "";

            try
            {
                {

                    // An accessor left in oConn is reused as it is. A new one for the definition
                    // database is created only when oConn is null, and the finally block resets it
                    // to null.
                    if (oConn == null)
                    {
                        oConn = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                    }

                    //Initialize sql variable
                    sql = new StringBuilder();
                    sqlAud = new StringBuilder();

                    // AuditCounter starts at 1 and is only recalculated on update rows. Insert
                    // rows log whatever value is left over from the last update row in this call.
                    AuditCounter = 1;


                    sql.Append("");

                    PelroRioBusinessDate.GetBusinessDate(EntityID, ref CurrentBusinessDate);

                    // dtCheckBox is read with the same index as grdHolidayDef, so it needs at
                    // least as many entries. Only rows whose flag is exactly the lowercase text
                    // true are processed.
                    for (int iLoop = 0; iLoop < (grdHolidayDef.Count()); iLoop++)
                    {
                        if (dtCheckBox[iLoop].SelectedCheckbox == "true")
                        {
                            // A non-empty ID selects the update path. An empty ID selects the
                            // insert path below.
                            if (grdHolidayDef[iLoop].ID != "")
                            {
                                //Read the Auditor Table with the Condition as "cnt"

                                strDefiID = grdHolidayDef[iLoop].ID.ToString().Trim();
                                strCcy = grdHolidayDef[iLoop].Currency.ToString().Trim();
                                strHolidayType = grdHolidayDef[iLoop].HolidayType.ToString().Trim();
                                strHolidayDate = grdHolidayDef[iLoop].HolidayDate.ToString().Trim();
                                // An empty holiday name clears success, but this row is still
                                // updated with an empty name. blnIsmandatory only records that the
                                // empty-name case has already been seen in this call.
                                if (!Information.IsDBNull(grdHolidayDef[iLoop].HolidayName))
                                {
                                    if (grdHolidayDef[iLoop].HolidayName == "")
                                    {
                                        if (blnIsmandatory == false)
                                        {
                                            blnIsmandatory = true;
                                            dcHolidayReturnValue.success = false;
                                            strHolidayName = "";
                                        }
                                        else
                                        {
                                            strHolidayName = "";
                                        }
                                    }
                                    else
                                    {
                                        strHolidayName = grdHolidayDef[iLoop].HolidayName.ToString().Trim();
                                    }
                                }
                                else
                                {
                                    strHolidayName = "";
                                }
                                if (!Information.IsDBNull(grdHolidayDef[iLoop].Misc))
                                {
                                    strMisc = grdHolidayDef[iLoop].Misc.ToString().Trim();
                                }
                                else
                                {
                                    strMisc = "";
                                }

                                //START MAX SequenceID Code
                                sqlAud = new StringBuilder();
                                // MAX(SequenceId) for this holiday gives the next sequence number.
                                // For example, a maximum of 3 makes AuditCounter 4, and a null or
                                // 0 maximum makes it 1. The old-image and new-image log rows
                                // written below share that number.
                                sqlAud.Append(" SELECT MAX(sequenceID) as 'cnt' from " + PELRORIO_DBN.Instance().DefinitionDBName + "..HolidayCalendar_Log " + DB_Com_Methods.WNLC() + " where HolidayCal_ID=@strId");
                                parameters = new List<IDbDataParameter>();
                                parameters.Add(oConn.GetINParameter("@strId", strDefiID.ToString().Trim(), DbType.String));
                                dt = oConn.GetDataTable(sqlAud.ToString(), parameters.ToArray());


                                if (dt.Rows.Count != 0)
                                {
                                    if (!Information.IsDBNull(dt.Rows[0]["cnt"]))
                                    {
                                        if ((Convert.ToInt64(dt.Rows[0]["cnt"]) == 0))
                                        {
                                            AuditCounter = 1;
                                        }

                                        else
                                        {
                                            // A maximum above 32767 does not fit Convert.ToInt16,
                                            // so it throws. The exception is then wrapped and
                                            // rethrown by the outer catch.
                                            AuditCounter = (Convert.ToInt16(dt.Rows[0]["cnt"]) + 1);
                                        }
                                    }
                                    else
                                    {
                                        AuditCounter = 1;
                                    }

                                }

                                // When AuditID is not an identity column, each log insert has to
                                // supply its own AuditID from GetNextValue.
                                bool isIdentityEnabled = oConn.IsIdentitySet(PELRORIO_DBN.Instance().DefinitionDBName, "HolidayCalendar_Log", "AuditID");

                                //insert the Old Data If u r Updating;
                                sql = new StringBuilder();
                                // This INSERT ... SELECT copies the row as it is before the UPDATE
                                // below. It is flagged U and O (old) and must run first, otherwise
                                // it would log the new values.
                                sql.Append(" INSERT INTO ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..HolidayCalendar_Log " + DB_Com_Methods.WRLC() + "(");

                                if (isIdentityEnabled == false)
                                {
                                    sql.Append(" AuditID,  ");
                                }

                                sql.Append("HolidayCal_ID, HolidayCcy, HolidayDate, HolidayName, Misc, ");
                                sql.Append(" HolidayType,IUDType , ");
                                sql.Append(" AuditActionBy,AuditActionAt,Updated_By,Updated_At,AuditMisc1,AuditMisc2,AuditMisc3,AuditMisc4,AuditMisc5,");
                                sql.Append(" AuditIp,Old_New_Flag,SequenceId)  ");
                                sql.Append("( select");



                                if (isIdentityEnabled == false)
                                {
                                    int autoNum;
                                    autoNum = DB_Com_Methods.GetNextValue(oConn, "HolidayCalendar_Log", "AuditID");
                                    sql.Append(" " + "'" + autoNum.ToString() + "'" + ",");
                                }


                                sql.Append(" @strId, ");
                                sql.Append("HolidayCcy, HolidayDate, HolidayName, Misc, ");

                                sql.Append("  HolidayType,'U', ");
                                parameters = new List<IDbDataParameter>();
                                // globalServerDate must parse with Convert.ToDateTime. If it does
                                // not, the exception is rethrown. The parsed value is written as a
                                // yyyy-MM-dd HH:mm:ss.fff literal for both the audit time and
                                // Updated_At.
                                DateTime dt1 = Convert.ToDateTime(globalServerDate);
                                string data = dt1.ToString("yyyy-MM-dd");
                                string time = dt1.ToString("HH:mm:ss.fff");
                                sql.Append(" @UserID, '").Append(data).Append(" ").Append(time).Append(@"', @UserID, '").Append(data).Append(" ").Append(time).Append(@"' ,'','','','','', ");
                                sql.Append(" @CurrentHostIPAddress,'O','").Append(AuditCounter).Append("' from ");
                                sql.Append("").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..HolidayCalendar " + DB_Com_Methods.WRLC());
                                sql.Append("  where ID=").Append("@strId").Append(")");
                                parameters.Add(oConn.GetINParameter("@strId", strDefiID, DbType.String));
                                parameters.Add(oConn.GetINParameter("@UserID", UserID, DbType.String));
                                parameters.Add(oConn.GetINParameter("@CurrentHostIPAddress", CurrentHostIPAddress, DbType.String));
                                oConn.ExecuteSQL(sql.ToString(), parameters.ToArray());
                                //End of insert with Old Values

                                //Update Query
                                sql = new StringBuilder();
                                parameters = new List<IDbDataParameter>();
                                // Overwrites every editable column of the holiday and stamps
                                // Updated_By and Updated_At. Only a successful update counts
                                // toward intupdates.
                                sql.Append(" UPDATE ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..holidaycalendar " + DB_Com_Methods.WRLC() + " SET HolidayCcy = @strCcy, HolidayName=@strHolidayName, ");
                                sql.Append(" HolidayType=@strHolidayType,HolidayDate = @strHolidayDate, Misc=@strMisc,Updated_By =@UserID,Updated_At = @globalServerDate");
                                sql.Append(" WHERE Id=").Append("@strId").Append("");
                                parameters.Add(oConn.GetINParameter("@strCcy", strCcy, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strHolidayName", strHolidayName, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strHolidayType", strHolidayType, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strHolidayDate", Core_Date.PelroRioDate(strHolidayDate), DbType.String));
                                parameters.Add(oConn.GetINParameter("@strMisc", strMisc, DbType.String));
                                parameters.Add(oConn.GetINParameter("@UserID", UserID, DbType.String));
                                parameters.Add(oConn.GetINParameter("@globalServerDate", Core_Date.PelroRioDate(globalServerDate), DbType.String));
                                parameters.Add(oConn.GetINParameter("@strId", strDefiID, DbType.String));

                                if (oConn.ExecuteSQL(sql.ToString(), parameters.ToArray()))
                                {
                                    intupdates = intupdates + 1;
                                }


                                //Insert the Record in the Table HolidayCalendar_Log with the Operation as "U"
                                sql = new StringBuilder();
                                // Logs the new values with U and N (new) under the same SequenceId
                                // as the old-image row, so the two rows can be paired in the audit
                                // trail.
                                sql.Append(" INSERT INTO ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..HolidayCalendar_Log " + DB_Com_Methods.WRLC() + "( ");

                                if (isIdentityEnabled == false)
                                {
                                    sql.Append(" AuditID,  ");
                                }

                                sql.Append("HolidayCal_ID, HolidayCcy, HolidayDate, HolidayName, Misc, ");
                                sql.Append(" HolidayType,IUDType , ");
                                sql.Append(" AuditActionBy,AuditActionAt,AuditMisc1,AuditMisc2,AuditMisc3,AuditMisc4,AuditMisc5,");
                                sql.Append(" AuditIp,Old_New_Flag,SequenceId)  Values(");

                                if (isIdentityEnabled == false)
                                {
                                    int autoNum;
                                    autoNum = DB_Com_Methods.GetNextValue(oConn, "HolidayCalendar_Log", "AuditID");
                                    sql.Append(" " + "'" + autoNum.ToString() + "'" + ",");
                                }

                                sql.Append(" @strId, @strCcy, @strHolidayDate, @strHolidayName,@strMisc,");
                                sql.Append(" @strHolidayType,'U', ");
                                DateTime dt2 = Convert.ToDateTime(globalServerDate);
                                string date = dt2.ToString("yyyy-MM-dd");
                                string time1 = dt2.ToString("HH:mm:ss.fff");

                                sql.Append(" @UserID, '").Append(date).Append(" ").Append(time1).Append(@" ','','','','','', ");
                                sql.Append(" @CurrentHostIPAddress,'N','").Append(AuditCounter).Append("')");
                                parameters = new List<IDbDataParameter>();
                                parameters.Add(oConn.GetINParameter("@strId", strDefiID, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strCcy", strCcy, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strHolidayDate", Core_Date.PelroRioDate(strHolidayDate), DbType.String));
                                parameters.Add(oConn.GetINParameter("@strHolidayName", strHolidayName, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strMisc", strMisc, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strHolidayType", strHolidayType, DbType.String));
                                parameters.Add(oConn.GetINParameter("@UserID", UserID, DbType.String));
                                parameters.Add(oConn.GetINParameter("@CurrentHostIPAddress", CurrentHostIPAddress, DbType.String));
                                // If this log insert fails, the loop stops and the remaining grid
                                // rows are not processed. The success flag is not changed by this.
                                if (!oConn.ExecuteSQL(sql.ToString(), parameters.ToArray()))
                                    break; // error
                            }

                            else if ((grdHolidayDef[iLoop].ID == ""))
                            {
                                strCcy = "";
                                strHolidayType = "";
                                strHolidayDate = "";
                                strHolidayName = "";
                                // A new holiday needs a non-empty currency and name. Type, date
                                // and misc default to empty text when they are missing.
                                if (Information.IsDBNull(grdHolidayDef[iLoop].Currency))
                                {
                                    dcHolidayReturnValue.success = false;
                                }
                                else
                                {
                                    strCcy = grdHolidayDef[iLoop].Currency.ToString().Trim();
                                    if (strCcy == "")
                                        dcHolidayReturnValue.success = false;
                                }

                                if (!Information.IsDBNull(grdHolidayDef[iLoop].HolidayType))
                                {
                                    strHolidayType = grdHolidayDef[iLoop].HolidayType.ToString().Trim();
                                }



                                if (!Information.IsDBNull(grdHolidayDef[iLoop].HolidayDate))
                                {
                                    strHolidayDate = grdHolidayDef[iLoop].HolidayDate.ToString().Trim();
                                }




                                // A missing or empty name clears success. The check at the end of
                                // this block then skips the row, because strHolidayName is still
                                // empty.
                                if (!Information.IsDBNull(grdHolidayDef[iLoop].HolidayName))
                                {

                                    if (grdHolidayDef[iLoop].HolidayName == "")
                                    {
                                        if (blnIsmandatory == false)
                                        {
                                            blnIsmandatory = true;
                                            dcHolidayReturnValue.success = false;
                                        }


                                        else
                                        {
                                            dcHolidayReturnValue.success = false;
                                        }
                                    }
                                    else
                                    {
                                        strHolidayName = grdHolidayDef[iLoop].HolidayName.ToString().Trim();
                                    }
                                }
                                else if (blnIsmandatory == false)
                                {
                                    blnIsmandatory = true;
                                    dcHolidayReturnValue.success = false;
                                }

                                else
                                {
                                    strHolidayName = "";
                                }



                                if (!Information.IsDBNull(grdHolidayDef[iLoop].Misc))
                                {
                                    strMisc = grdHolidayDef[iLoop].Misc.ToString().Trim();
                                }
                                else
                                {
                                    strMisc = "";
                                }

                                // Rows without a currency or name are skipped without touching the
                                // database, and processing moves on to the next selected row.
                                if (strCcy == "" || strHolidayName == "")
                                {
                                    dcHolidayReturnValue.success = false;
                                    continue;
                                }

                                // The next ID is reserved before the duplicate check. It is also
                                // written to the log below, whether or not it is used as the
                                // explicit id column.
                                strDefiID = DB_Com_Methods.GetNextValue(oConn, "HolidayCalendar", "ID").ToString();
                                sql.Append("");

                                // A row with the same currency and date is rejected: ReturnMSG is
                                // set to Dubli, success is cleared and the row is skipped. This
                                // call replaces oConn with a new accessor.
                                if (DB_HolidayDateExists(0, strHolidayDate, strCcy))
                                {
                                    //This Datekey already mapped to Id
                                    dcHolidayReturnValue.ReturnMSG = "Dubli";
                                    dcHolidayReturnValue.success = false;
                                    continue;
                                }
                                else
                                {
                                    bool isIdentityEnabled = oConn.IsIdentitySet(PELRORIO_DBN.Instance().DefinitionDBName, "holidaycalendar", "id");
                                    sql = new StringBuilder();
                                    sql.Append(" Insert into ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..holidaycalendar " + DB_Com_Methods.WRLC());
                                    sql.Append("(");
                                    // The id column is written only when HolidayCalendar.id is not
                                    // an identity column. Otherwise the database assigns it.
                                    if (isIdentityEnabled == false)
                                    {
                                        sql.Append("id,");
                                    }
                                    sql.Append("HolidayCcy,HolidayName,HolidayDate,HolidayType,Misc)");
                                    sql.Append(" values(");
                                    parameters = new List<IDbDataParameter>();

                                    if (isIdentityEnabled == false)
                                    {
                                        sql.Append("@strId,");
                                        parameters.Add(oConn.GetINParameter("@strId", strDefiID, DbType.String));
                                    }

                                    sql.Append("@strCcy,");
                                    sql.Append(" @strHolidayName,@strHolidayDate,");
                                    sql.Append(" @strHolidayType,@strMisc)");
                                    parameters.Add(oConn.GetINParameter("@strCcy", strCcy, DbType.String));
                                    parameters.Add(oConn.GetINParameter("@strHolidayName", strHolidayName, DbType.String));
                                    // The date text is parsed with Convert.ToDateTime before
                                    // PelroRioDate, so unparseable text throws here and is wrapped
                                    // and rethrown by the outer catch.
                                    parameters.Add(oConn.GetINParameter("@strHolidayDate", Core_Date.PelroRioDate(Convert.ToDateTime(strHolidayDate)).ToString(), DbType.String));
                                    parameters.Add(oConn.GetINParameter("@strHolidayType", strHolidayType, DbType.String));
                                    parameters.Add(oConn.GetINParameter("@strMisc", strMisc, DbType.String));

                                    if (oConn.ExecuteSQL(sql.ToString(), parameters.ToArray()))
                                    {
                                        intInserts = intInserts + 1;
                                    }
                                }





                                // The insert log row runs whether or not the HolidayCalendar
                                // insert above reported success. Its AuditID is explicit only when
                                // the log's AuditID is not an identity column.
                                bool isLogIdentityEnabled = oConn.IsIdentitySet(PELRORIO_DBN.Instance().DefinitionDBName, "HolidayCalendar_Log", "AuditID");
                                intMaxAuditId = DB_Com_Methods.GetNextValue(oConn, "HolidayCalendar_Log", "AuditID");

                                //Insert the Record in the Table HolidayCalendar_Log with the Operation as "I"
                                sql = new StringBuilder();
                                sql.Append(" INSERT INTO ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..HolidayCalendar_Log " + DB_Com_Methods.WRLC() + " (");
                                if (isLogIdentityEnabled == false)
                                {
                                    sql.Append("AuditID,");
                                }
                                sql.Append("HolidayCal_ID, ");
                                sql.Append(" HolidayCcy, HolidayDate, HolidayName, Misc, ");
                                sql.Append(" HolidayType,IUDType , ");
                                sql.Append(" AuditActionBy,AuditActionAt,AuditMisc1,AuditMisc2,AuditMisc3,AuditMisc4,AuditMisc5,");
                                sql.Append(" AuditIp,Old_New_Flag,SequenceId)  ");
                                sql.Append(" VALUES(");
                                if (isLogIdentityEnabled == false)
                                {
                                    sql.Append("'").Append(intMaxAuditId).Append("', ");
                                }
                                sql.Append("@strId, ");
                                sql.Append(" @strCcy,@strHolidayDate, @strHolidayName,@strMisc,");
                                sql.Append(" @strHolidayType,'I', ");
                                DateTime dt3 = Convert.ToDateTime(globalServerDate);
                                string date1 = dt3.ToString("yyyy-MM-dd");
                                string time2 = dt3.ToString("HH:mm:ss.fff");
                                sql.Append(" @UserID, '").Append(date1).Append(" ").Append(time2).Append(@" ','','','','','', ");
                                sql.Append(" @CurrentHostIPAddress,'N','").Append(AuditCounter).Append("')");
                                parameters = new List<IDbDataParameter>();
                                parameters.Add(oConn.GetINParameter("@strId", strDefiID, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strCcy", strCcy, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strHolidayDate", Core_Date.PelroRioDate(strHolidayDate), DbType.String));
                                parameters.Add(oConn.GetINParameter("@strHolidayName", strHolidayName, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strMisc", strMisc, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strHolidayType", strHolidayType, DbType.String));
                                parameters.Add(oConn.GetINParameter("@UserID", UserID, DbType.String));
                                parameters.Add(oConn.GetINParameter("@CurrentHostIPAddress", CurrentHostIPAddress, DbType.String));
                                // A failed insert log write stops the loop like the update path
                                // does, and the remaining rows are not processed.
                                if (!oConn.ExecuteSQL(sql.ToString(), parameters.ToArray()))
                                    break; // error
                            }
                        }



                    }



                    if ((intInserts > 0) || (intupdates > 0))
                    {
                        string strUpdateInsertCount = "Record(s)" + "\r\n";
                        if (intInserts > 0)
                        {
                            strUpdateInsertCount += "\t" + intInserts.ToString() + " Save successfully." + "\r\n";
                        }
                        if (intupdates > 0)
                        {
                            strUpdateInsertCount += "\t" + intupdates.ToString() + " Update successfully.";
                        }
                    }

                    return dcHolidayReturnValue;
                }
            }

            catch (Exception ex)
            {
                // Marks the result unsuccessful, then rethrows with the method name added to the
                // message. The original exception is kept as the inner exception.
                dcHolidayReturnValue.success = false;
                throw new Exception("Error occurred at DB_UpdateInsertHolidayDef :" + ex.Message, ex);
            }
            finally
            {
                // Clearing oConn makes the next call that checks for null open a fresh accessor.
                oConn = null;
            }

        }
        #endregion
        #region DB_FillHolidayCalendarAuditTrailGrid
        /// <summary>
        /// Returns holiday audit log rows whose holiday date, taken at day precision, falls between
        /// the two dates inclusive, optionally for one currency. The newest AuditID comes first. It
        /// returns null when nothing matches or the query fails.
        /// </summary>
        internal DataTable DB_FillHolidayCalendarAuditTrailGrid(string I_strFromDate, string I_strToDate, string I_strCurrency)
        {
            try
            {
                parameters = new List<IDbDataParameter>();
                DataTable dt = new DataTable("AuditData");
                sql = new StringBuilder();
                // The accessor already in oConn is reused as it is. A definition database accessor
                // is created only when oConn is null.
                if (oConn == null)
                {
                    oConn = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }

                // The single-letter codes are turned into words: I, U and D become Insert, Update
                // and Delete, and O and N become Old and New. Any other code comes back as null.
                sql.Append(" SELECT HolidayCal_ID,AuditID,HolidayCcy,HolidayDate,HolidayName,Misc,HolidayType, case when  IUDType = 'I' then 'Insert' when  IUDType = 'D'  then 'Delete' when IUDType ='U' then 'Update' End IUDType ,AuditActionBy,");
                sql.Append(" AuditActionAt,AuditMisc1,AuditMisc2,AuditMisc3,AuditMisc4,AuditMisc5, case when  Old_New_Flag = 'O' then 'Old' when  Old_New_Flag = 'N'  then 'New' End Old_New_Flag ,SequenceId,AuditIp ");
                sql.Append(" FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..HolidayCalendar_Log ").Append(DB_Com_Methods.WNLC());
                // Both sides go through style 106 text and back to a date, so times of day are
                // dropped and each bound covers its whole day.
                sql.Append(" WHERE(Convert(smalldatetime, Convert(nvarchar(11), HolidayDate, 106)))");
                sql.Append(" BETWEEN CONVERT(Datetime,CONVERT(nvarchar(11),").Append("@I_strFromDate").Append(",106))");
                sql.Append(" AND CONVERT(Datetime,CONVERT(nvarchar(11),").Append("@I_strToDate").Append(",106))");

                // An empty currency applies no currency filter. The @I_strCurrency parameter is
                // bound in either case.
                if (I_strCurrency != "")
                {
                    sql.AppendLine(" AND HolidayCcy=@I_strCurrency");
                }
                sql.Append(" Order By auditid desc");

                parameters.Add(oConn.GetINParameter("@I_strFromDate", Core_Date.PelroRioDate(I_strFromDate), DbType.String));
                parameters.Add(oConn.GetINParameter("@I_strToDate", Core_Date.PelroRioDate(I_strToDate), DbType.String));
                parameters.Add(oConn.GetINParameter("@I_strCurrency", I_strCurrency, DbType.String));
                dt = oConn.GetDataTable(sql.ToString(), parameters.ToArray());
                if (dt.Rows.Count > 0)
                    return dt;
                else
                    return null;
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        #endregion

        #endregion

    }
}
