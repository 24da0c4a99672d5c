/*
 * Reads and maintains date-lookup rows, entity lists, currency and pair holidays, and the holiday
 * audit log, using the database accessors that PELRORIO_DB_FACTORY returns. Each method builds a
 * SQL string in the shared sql builder, binds values through the shared parameters list, and runs
 * it on the shared oConn accessor. The read methods return a DataTable, or null when an exception
 * is caught, and some also return null when there are no rows. DB_UpdateInsertHolidayDef walks the
 * grid rows the caller has ticked. It updates or inserts HolidayCalendar rows and writes a
 * HolidayCalendar_Log row before and after each change. It clears oConn when it ends, so the next
 * method that checks oConn for null opens a fresh accessor.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;
using Microsoft.VisualBasic;
using PelroRio.Services.MarketServices.DataContract;

namespace PelroRio.Services.MarketServices.DB
{
    internal partial class DB_PelroRioCalenderFunction
    {


        /// <summary>
        /// Builds a filtered listing of Date_Lookup rows joined to their entity names. An entity id
        /// of 0 and a false date flag each drop their filter, and I_strSort picks one of three
        /// orderings or none.
        /// </summary>
        internal DataTable DB_GetAllDateLookupDetails(int int_EntityID, bool chkTrasactionDate, string I_TransFrom_Date,
            string I_TransTo_Date, string I_strPubDates, string I_strSort )
        {
            try
            {
                // Each call starts a new parameter list and SQL builder, so nothing left over from
                // an earlier method on this instance is sent with the query.
                parameters = new List<IDbDataParameter>();
                DataTable dtbl = new DataTable("DateLookupDetails");
                sql = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // When DL_Entity_ID is '0', Entity_Name shows 'ANY' instead of a joined name. The
                // left join keeps lookup rows whose entity has no Entity_Master match, and their
                // entity columns come back NULL.
                sql.Append(" SELECT DL.DL_ID, case when DL_Entity_ID ='0' then 'ANY' else EM.Entity_Name end  [Entity_Name],DL.Pair_Type as [Pair_Type],DL.Pair_Code as Pair_Code, convert(smalldatetime,DL.Transaction_Date) as [Transaction_Date], ");
                sql.Append(" DL.Transaction_Day as[Transaction_Day], DL.Tenor_Code as [Tenor_Code], DL.Misc1 as [Value_Days], DL.Selection_Priority as [Selection_Priority], ");
                sql.Append(" DL.Active_YN as [Active_YN], DL.Negate_YN as [Negate_YN], DL.Reverse_YN as[Reverse_YN], DL.Reverse_Pair as[Reverse_Pair],");
                sql.Append(" convert(smalldatetime,DL.Spot_Date) as[Spot_Date], convert(smalldatetime,DL.Deposit_Date) as[Deposit_Date], convert(smalldatetime,DL.Fixing_Date) as [Fixing_Date], convert(smalldatetime,DL.Maturity_Date) [Maturity_Date],");
                sql.Append(" DL.Action as [Action], dl.Updated_By, ");
                // SQL Server style 106 gives "dd mon yyyy", and Replace turns its spaces into
                // hyphens. Style 8 then adds "hh:mi:ss", so Updated_At reads like "dd-mon-yyyy
                // hh:mi:ss".
                sql.AppendLine(" Replace(convert(varchar(11),convert(datetime,DL.Updated_At),106),' ','-')+ ' ' + CONVERT(varchar, CONVERT(SMALLDATETIME, DL.Updated_At), 8)  as [Updated_At], DL.Remark as [Remark],");
                // Selection is a constant 'False' column on every row, so each result row arrives
                // with that column already filled.
                sql.Append(" DL.Misc2 as [Misc2], DL.Misc3 as [Misc3], DL.Misc4 as [Misc4], DL.Misc5 as [Misc5], EM.Entity_ID as [Entity_ID],'False' as Selection");
                sql.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Date_LookUp DL WITH (NOLOCK) ");
                sql.Append(" left join ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Entity_Master EM WITH (READPAST) ");
                sql.Append(" on DL.DL_Entity_ID = EM.Entity_ID ");
                // The always-true condition lets each optional filter below be added with a
                // leading AND, whether or not an earlier filter was added.
                sql.Append(" WHERE 1=1 ");

                // A value of 0 means every entity. Any other id, for example 5, adds
                // "DL.DL_Entity_ID = @int_EntityID", bound as the string "5".
                if (int_EntityID != 0)
                {
                    sql.Append(" and DL.DL_Entity_ID = ").Append("@int_EntityID").Append(" ");
                }
                // BETWEEN includes both ends. Both bounds go through SQL convert to smalldatetime,
                // so the caller's strings must be in a form SQL Server can parse.
                if (chkTrasactionDate)
                {
                    sql.Append(" AND DL.Transaction_Date");
                    sql.Append(" BETWEEN convert(smalldatetime,").Append("@I_TransFrom_Date").Append(") ");
                    sql.Append(" AND convert(smalldatetime,").Append("@I_TransTo_Date").Append(") ");
                }

                // The match ignores case: "exclude" drops rows whose Updated_By is SYSTEM, "only"
                // keeps just those rows, and any other value adds no filter. A null I_strPubDates
                // throws here, and the catch turns that into a null result.
                if (I_strPubDates.ToUpper() == "EXCLUDE")
                {
                    sql.Append(" And upper(updated_by) <> 'SYSTEM'");
                }
                else if (I_strPubDates.ToUpper() == "ONLY")
                {
                    sql.Append(" And upper(updated_by) = 'SYSTEM'");
                }
                // An empty sort string orders by DL_ID and then entity. The checks below cannot
                // also match an empty string, so only one ORDER BY is added.
                if (I_strSort == "")
                {
                    sql.Append(" Order By DL_ID,DL.DL_Entity_ID ");
                }
                // The sort names are compared trimmed and without regard to case. Style 106 drops
                // the time part of Maturity_Date, so rows on the same day sort by pair code only.
                if (I_strSort.Trim().ToUpper() == "Pair-Maturity".Trim().ToUpper())
                {
                    sql.Append(" Order By DL.Pair_Code,CONVERT(SMALLDATETIME, convert(nvarchar,DL.Maturity_Date,106))");
                }
                else if (I_strSort.Trim().ToUpper() == "Maturity-Pair".Trim().ToUpper())
                {
                    sql.Append("Order By CONVERT(SMALLDATETIME, convert(nvarchar,DL.Maturity_Date,106)),DL.Pair_Code");
                }
                // All three parameters are bound on every call, even when their clauses were left
                // out of the SQL. The entity id is sent as a string.
                parameters.Add(oConn.GetINParameter("@int_EntityID", int_EntityID.ToString(), DbType.String));            
                parameters.Add(oConn.GetINParameter("@I_TransFrom_Date", I_TransFrom_Date, DbType.String));            
                parameters.Add(oConn.GetINParameter("@I_TransTo_Date", I_TransTo_Date, DbType.String));   
                dtbl = oConn.GetDataTable(sql.ToString(), parameters.ToArray());
                int DateLookDetailsNumberOfRow = dtbl.Rows.Count;
                return dtbl;
            }
            catch (Exception ex)
            {
                // Any failure returns null, while a query that finds no rows returns an empty
                // table. Callers can therefore tell an error from an empty result.
                return null;
            }
        }

        /// <summary>
        /// Returns the active entities, sorted by name, that do not have the alias Adm, Aut or Reg.
        /// </summary>
        internal DataTable DB_GetEntity()
        {
            try
            {
                DataTable dtbl_Entity = new DataTable("Entity_dt");
                sql = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Code and Value repeat the entity name and id under fixed names, and * adds every
                // Entity_Master column after them.
                sql.Append("select entity_name as Code ,entity_id as Value  ,* ");
                sql.Append("from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Entity_Master EM with(NOLOCK) where ActiveYN='y' and entity_alias not in ('Adm','Aut','Reg') order by EM.entity_name ASC ");

                dtbl_Entity = oConn.GetDataTable(sql.ToString());
                // An empty result is returned as null, the same as an exception, so callers cannot
                // tell the two apart.
                if (dtbl_Entity.Rows.Count > 0)
                {
                    return dtbl_Entity;
                }
                return null;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Lists each currency holiday in the given month and year, with the holiday's day, month,
        /// currency and name.
        /// </summary>
        internal DataTable DB_ReadAllCurrencyHoliday(int month, int year)
        {
            try
            {
                parameters = new List<IDbDataParameter>();
                DataTable CurrencyDataTable = new DataTable("ReadAllCurrencyHoliday");
                sql = new StringBuilder();
                parameters = new List<IDbDataParameter>();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                sql.Append("SELECT HolidayCcy,DAY(HolidayDate) As 'Day',MONTH(HolidayDate) As 'Month',HolidayName as 'Holiday' ");
                sql.Append("FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..HolidayCalendar ").Append(DB_Com_Methods.WNLC());
                // Month and year are bound as strings and compared with MONTH() and YEAR() of
                // HolidayDate. Rows sort by day, then by currency.
                sql.Append(" WHERE MONTH(HolidayDate)= ").Append("@month").Append(" And Year(HolidayDate) = ").Append("@year").Append(" ORDER BY DAY(HolidayDate) , HolidayCcy");
                parameters.Add(oConn.GetINParameter("@month", month.ToString(), DbType.String));
                parameters.Add(oConn.GetINParameter("@year", year.ToString(), DbType.String));
                CurrencyDataTable = oConn.GetDataTable(sql.ToString(), parameters.ToArray());
                // Returns null when the month has no holidays, and also when an exception is
                // caught.
                if (CurrencyDataTable.Rows.Count > 0)
                {
                    return CurrencyDataTable;
                }
                return null;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Lists the pair holidays in the given month and year as a day number and a built
        /// description.
        /// </summary>
        internal DataTable DB_ReadAllPairCurrency(int month, int year)
        {
            try
            {
                parameters = new List<IDbDataParameter>();
                DataTable CurrencyDataTable = new DataTable("ReadAllPairCurrency");
                sql = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                sql.Append("SELECT day(Holiday_date) as 'Day', ");
                // For example, code EURUSD with Value_Holiday_YN 'Y' and the other two flags NULL
                // gives "EURUSD(Val=Y,Fix=N,Vol=N)", because ISNULL turns each missing flag into
                // 'N'.
                sql.Append("CF.Code + '(Val=' + ISNULL(Value_Holiday_YN,'N') + ',Fix=' + ISNULL(Fixing_Holiday_YN,'N') + ',Vol='+ ISNULL(Holiday_Volatility_YN,'N') + ')' ");
                sql.Append("AS Description FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..CrossDef CF").Append(DB_Com_Methods.WNLC()).Append("left outer join ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..PairHolidayVolatility PV ").Append("on  PV.Holiday_Pair=CF.Code").Append(" WHERE MONTH(Holiday_date)= ").Append("@month").Append(" ");
                sql.Append("And Year(Holiday_date) = ").Append("@year").Append(" ORDER BY DAY(Holiday_Date)");
                parameters.Add(oConn.GetINParameter("@month", month.ToString(), DbType.String));
                parameters.Add(oConn.GetINParameter("@year", year.ToString(), DbType.String));
                CurrencyDataTable = oConn.GetDataTable(sql.ToString(), parameters.ToArray());
                // Each "%%%" in the description becomes "ANY", so a code written as "%%%JPY" shows
                // as "ANYJPY(...)".
                for (int j = 0; j < CurrencyDataTable.Rows.Count; j++)
                {
                    CurrencyDataTable.Rows[j]["Description"] = DB_Com_Methods.Get_Record_Value(CurrencyDataTable.Rows[j], "Description").Replace("%%%", "ANY");
                }
                int ReturnCount = CurrencyDataTable.Rows.Count;
                // Unlike DB_ReadAllCurrencyHoliday, this returns an empty table rather than null
                // when there are no rows.
                return CurrencyDataTable;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Reports whether HolidayCalendar already has a row with the same date, ignoring time, and
        /// the same currency, leaving out the row whose ID is I_strId.
        /// </summary>
        bool DB_HolidayDateExists(int I_strId, string strHolidayDate, string strCcy)
        {
            try
            {
                parameters = new List<IDbDataParameter>();
               
                // This method replaces the shared sql, parameters and oConn. When
                // DB_UpdateInsertHolidayDef calls it, that method then goes on with the accessor
                // opened here.
                sql = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                sql.Append("Select * FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..HolidayCalendar ").Append(DB_Com_Methods.WNLC());
                sql.Append(" where Convert(smalldatetime, HolidayDate)= Convert(smalldatetime, ").Append("@strHolidayDate").Append(") and holidayccy=").Append("@strCcy").Append("");
                // An int's ToString is never empty, so the ID exclusion is always added. The
                // insert path passes 0, which leaves out ID 0 only.
                if (I_strId.ToString() != "")
                {
                    sql.Append(" AND ID <> ").Append("@I_strId").Append("");
                }
                // The date goes through Core_Date.PelroRioDate before binding. The SQL then
                // converts both sides to smalldatetime, so only whole-minute values are compared.
                parameters.Add(oConn.GetINParameter("@strHolidayDate", PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(strHolidayDate), DbType.String));
                parameters.Add(oConn.GetINParameter("@strCcy", strCcy, DbType.String));
                parameters.Add(oConn.GetINParameter("@I_strId", I_strId.ToString(), DbType.String));
                if (oConn.GetDataTable(sql.ToString(), parameters.ToArray()).Rows.Count > 0)
                {
                    return true;
                } return false;

            }
            catch (Exception)
            {
                // Any exception returns false, which the caller reads as "no duplicate".
                return false;
            }
        }


        /// <summary>
        /// Saves the ticked grid rows. A row with an ID is updated and logged as an 'O' (old) row
        /// and an 'N' (new) row. A row without an ID is checked, inserted and logged with an 'I'
        /// row. Problems found along the way set ret.success to false, and other rows are still
        /// processed.
        /// </summary>
        internal DCHolidayReturnValue DB_UpdateInsertHolidayDef(int EntityID, string UserID, string CurrentHostIPAddress, string globalServerDate, DCHoliday[] grdHolidayDef, DCCheckBox[] dtCheckBox)
        {
            DCHolidayReturnValue ret = new DCHolidayReturnValue();
            ret.success = true;
            DataTable Count = new DataTable();
            int AuditID = 0;
            string strId = "0";
            // seque is the SequenceId written to the log rows. It is recalculated for each updated
            // row and is not reset between rows.
            int seque = 0;
            StringBuilder getcnt;
            string HolidayCcy = "";
            string strHolidayType = "";
            string strHolidayDate = "";
            string strHolidayName = "";
            string strMemo = "";
            string HolidayDate = "";
            // isMsg marks that a blank holiday name has already been seen. Every branch that
            // checks it still sets ret.success to false.
            bool isMsg = false;
            // recupd counts updates that ExecuteSQL reported as done, and recsase counts inserts.
            int recupd = 0;
            int recsase = 0;
            HolidayDate = "";
            strHolidayType = "";
            strHolidayDate = "";
            try
            {

                // An accessor left by an earlier call is reused. The finally block clears it, so
                // the next call opens a new one.
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }
                sql = new StringBuilder();
                getcnt = new StringBuilder();
                seque = 1;

                // update/insert into DB
                sql.Append("");
                PelroRio.SVCLib.Core.Timezone.PelroRioBusinessDate.GetBusinessDate(EntityID, ref HolidayDate);
                // grdHolidayDef and dtCheckBox are read by the same index, so dtCheckBox must have
                // at least as many entries. If it has fewer, the exception is rethrown, wrapped,
                // by the catch below.
                for (int j = 0; j < grdHolidayDef.Count(); j++)
                {
                    // Only the exact lowercase string "true" selects a row. Other rows are skipped
                    // without changing ret.success.
                    if (dtCheckBox[j].SelectedCheckbox == "true")
                    {
                        // A non-empty ID means the row already exists in HolidayCalendar and takes
                        // the update path.
                        if (grdHolidayDef[j].ID != "")
                        {
                            strId = grdHolidayDef[j].ID.ToString().Trim();
                            HolidayCcy = grdHolidayDef[j].Currency.ToString().Trim();
                            strHolidayType = grdHolidayDef[j].HolidayType.ToString().Trim();
                            strHolidayDate = grdHolidayDef[j].HolidayDate.ToString().Trim();
                            if (!Information.IsDBNull(grdHolidayDef[j].HolidayName))
                            {
                                // A blank name sets ret.success to false, but the update below
                                // still runs and writes an empty HolidayName.
                                if (grdHolidayDef[j].HolidayName == "")
                                {
                                    if (!isMsg)
                                    {
                                        isMsg = true;
                                        ret.success = false;
                                        strHolidayName = "";
                                    }
                                    else
                                    {
                                        strHolidayName = "";
                                    }
                                }
                                else
                                {
                                    strHolidayName = grdHolidayDef[j].HolidayName.ToString().Trim();
                                }
                            }
                            else
                            {
                                strHolidayName = "";
                            }
                            if (!Information.IsDBNull(grdHolidayDef[j].Misc))
                            {
                                strMemo = grdHolidayDef[j].Misc.ToString().Trim();
                            }
                            else
                            {
                                strMemo = "";
                            }
                            // The next SequenceId for this holiday is one more than the highest in
                            // its log. For example, a highest value of 3 gives seque 4, while no
                            // log rows, a NULL maximum or a maximum of 0 give 1.
                            getcnt = new StringBuilder();
                            getcnt.Append(" SELECT MAX(sequenceID) as 'cnt' from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..HolidayCalendar_Log ").Append(DB_Com_Methods.WNLC()).Append(" where HolidayCal_ID=@strId");
                            parameters = new List<IDbDataParameter>();
                            parameters.Add(oConn.GetINParameter("@strId", strId.ToString().Trim(), DbType.String));
                            Count = oConn.GetDataTable(getcnt.ToString(), parameters.ToArray());
                            if ((Count.Rows.Count != 0))
                            {
                                if ((!Information.IsDBNull(Count.Rows[0]["cnt"])))
                                {
                                    if (Convert.ToInt64(Count.Rows[0]["cnt"]) == 0)
                                    {
                                        seque = 1;
                                    }
                                    else
                                    {
                                        // Convert.ToInt16 throws for values above 32767, and that
                                        // exception ends the whole call through the catch.
                                        seque = Convert.ToInt16(Count.Rows[0]["cnt"]) + 1;
                                    }
                                }
                                else
                                {
                                    seque = 1;
                                }
                            }
                            // If AuditID is an identity column, the database fills it. Otherwise
                            // the code writes the value that GetNextValue returns.
                            Boolean IsTranSet = oConn.IsIdentitySet(PELRORIO_DBN.Instance().DefinitionDBName, "HolidayCalendar_Log", "AuditID");
                            sql = new StringBuilder();
                            sql.Append(" INSERT INTO ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..HolidayCalendar_Log ").Append(DB_Com_Methods.WRLC()).Append("(");
                            if (!IsTranSet)
                            {
                                sql.Append(" AuditID,  ");
                            }
                            sql.Append("HolidayCal_ID, HolidayCcy, HolidayDate, HolidayName, Misc, ");
                            sql.Append(" HolidayType,IUDType , ");
                            sql.Append(" AuditActionBy,AuditActionAt,Updated_By,Updated_At,AuditMisc1,AuditMisc2,AuditMisc3,AuditMisc4,AuditMisc5,");
                            sql.Append(" AuditIp,Old_New_Flag,SequenceId)  ");
                            // INSERT ... SELECT copies the row as it stands before the update,
                            // marked 'U' and 'O'. It must therefore run before the UPDATE below.
                            // If no row has this ID, nothing is logged.
                            sql.Append("( select");
                            if (!IsTranSet)
                            {
                                int Au1 = DB_Com_Methods.GetNextValue(oConn, "HolidayCalendar_Log", "AuditID");
                                sql.Append(" '" + Au1.ToString() + "',");
                            }
                            sql.Append(" @strId, ");
                            sql.Append("HolidayCcy, HolidayDate, HolidayName, Misc, ");
                            sql.Append("  HolidayType,'U', ");
                            parameters = new List<IDbDataParameter>();
                            // globalServerDate is parsed with Convert.ToDateTime under the current
                            // culture, and is written as "yyyy-MM-dd HH:mm:ss.fff" inside quotes.
                            DateTime dateTime = Convert.ToDateTime(globalServerDate);
                            string date = dateTime.ToString("yyyy-MM-dd");
                            string time = dateTime.ToString("HH:mm:ss.fff");
                            // The user and time are written both as the audit actor and as the
                            // Updated_By and Updated_At values of the copied row.
                            sql.Append(" @UserID, '").Append(date).Append(" ").Append(time).Append("', @UserID, '").Append(date).Append(" ").Append(time).Append("' ,'','','','','', ");
                            sql.Append(" @CurrentHostIPAddress,'O','").Append(seque).Append("' from ");
                            sql.Append("").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..HolidayCalendar ").Append(DB_Com_Methods.WRLC());
                            sql.Append("  where ID=").Append("@strId").Append(")");
                            parameters.Add(oConn.GetINParameter("@strId", strId, DbType.String));
                            parameters.Add(oConn.GetINParameter("@UserID", UserID, DbType.String));
                            parameters.Add(oConn.GetINParameter("@CurrentHostIPAddress", CurrentHostIPAddress, DbType.String));
                            // The result of the 'O' log insert is not checked, and the update runs
                            // either way.
                            oConn.ExecuteSQL(sql.ToString(),parameters.ToArray());

                            sql = new StringBuilder();
                            parameters = new List<IDbDataParameter>();
                            // Updated_At is taken from PelroRioDate(globalServerDate) and placed
                            // in the SQL text rather than bound as a parameter.
                            sql.Append(" UPDATE ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..holidaycalendar ").Append(DB_Com_Methods.WRLC()).Append(" SET HolidayCcy = @HolidayCcy, HolidayName=@strHolidayName, ");
                            sql.Append(" HolidayType=@strHolidayType,HolidayDate = @HolidayDate, Misc=@strMemo,Updated_By =@UserID,Updated_At = '").Append(PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(globalServerDate)).Append("'");
                            sql.Append(" WHERE Id=").Append("@strId").Append("");
                            parameters.Add(oConn.GetINParameter("@strId", strId, DbType.String));
                            parameters.Add(oConn.GetINParameter("@HolidayCcy", HolidayCcy, DbType.String));
                            parameters.Add(oConn.GetINParameter("@strHolidayName", strHolidayName, DbType.String));
                            parameters.Add(oConn.GetINParameter("@strHolidayType", strHolidayType, DbType.String));
                            parameters.Add(oConn.GetINParameter("@HolidayDate", PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(strHolidayDate).ToString(), DbType.String));
                            parameters.Add(oConn.GetINParameter("@strMemo", strMemo, DbType.String));
                            parameters.Add(oConn.GetINParameter("@UserID", UserID, DbType.String));
                           
                            // recupd counts only updates for which ExecuteSQL returned true.
                            if (oConn.ExecuteSQL(sql.ToString() , parameters.ToArray()))
                            {
                                recupd = recupd+ 1;
                            }

                            // The 'N' row records the values just written and uses the same seque
                            // as the 'O' row. The pair therefore shares one SequenceId for each
                            // edit.
                            sql = new StringBuilder();
                            sql.Append(" INSERT INTO ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..HolidayCalendar_Log ").Append(DB_Com_Methods.WRLC()).Append("( ");
                            if (!IsTranSet)
                            {
                                sql.Append(" AuditID,  ");
                            }
                            sql.Append("HolidayCal_ID, HolidayCcy, HolidayDate, HolidayName, Misc, ");
                            sql.Append(" HolidayType,IUDType , ");
                            sql.Append(" AuditActionBy,AuditActionAt,AuditMisc1,AuditMisc2,AuditMisc3,AuditMisc4,AuditMisc5,");
                            sql.Append(" AuditIp,Old_New_Flag,SequenceId)  Values(");
                            if (!IsTranSet)
                            {
                                int Au = DB_Com_Methods.GetNextValue(oConn, "HolidayCalendar_Log", "AuditID");
                                sql.Append(" '" + Au.ToString() + "',");
                            }
                            sql.Append(" @strId, @HolidayCcy, @HolidayDate, @strHolidayName,@strMemo,");
                            sql.Append(" @strHolidayType,'U', ");
                            DateTime dateTime1 = Convert.ToDateTime(globalServerDate);
                            string date1 = dateTime1.ToString("yyyy-MM-dd");
                            string time1 = dateTime1.ToString("HH:mm:ss.fff");
                            sql.Append(" @UserID, '").Append(date1).Append(" ").Append(time1).Append(" ','','','','','', ");
                            sql.Append(" @CurrentHostIPAddress,'N','").Append(seque).Append("')");
                            parameters = new List<IDbDataParameter>();
                            parameters.Add(oConn.GetINParameter("@strId", strId, DbType.String));
                            parameters.Add(oConn.GetINParameter("@HolidayCcy", HolidayCcy, DbType.String));
                            parameters.Add(oConn.GetINParameter("@HolidayDate", PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(strHolidayDate).ToString(), DbType.String));
                            parameters.Add(oConn.GetINParameter("@strHolidayName", strHolidayName, DbType.String));
                            parameters.Add(oConn.GetINParameter("@strMemo", strMemo, DbType.String));
                            parameters.Add(oConn.GetINParameter("@strHolidayType", strHolidayType, DbType.String));
                            parameters.Add(oConn.GetINParameter("@UserID", UserID, DbType.String));
                            parameters.Add(oConn.GetINParameter("@CurrentHostIPAddress", CurrentHostIPAddress, DbType.String));
                            // A failed 'N' log insert stops the loop. Later rows are not
                            // processed, and the ret built so far is returned.
                            if (!oConn.ExecuteSQL(sql.ToString(), parameters.ToArray()))
                            {
                                break;
                            }
                        }
                        else if (grdHolidayDef[j].ID == "")
                        {
                            HolidayCcy = "";
                            strHolidayType = "";
                            strHolidayDate = "";
                            strHolidayName = "";
                            // For a new row, a NULL or blank currency or holiday name flags
                            // failure in ret.success, and the row is not saved.
                            if (Information.IsDBNull(grdHolidayDef[j].Currency))
                            {
                                ret.success = false;
                            }
                            else
                            {
                                HolidayCcy = grdHolidayDef[j].Currency.ToString().Trim();
                                if (HolidayCcy == "")
                                {
                                    ret.success = false;
                                }
                            }

                            if (!Information.IsDBNull(grdHolidayDef[j].HolidayType))
                            {
                                strHolidayType = grdHolidayDef[j].HolidayType.ToString().Trim();
                            }
                            if (!Information.IsDBNull(grdHolidayDef[j].HolidayDate))
                            {
                                strHolidayDate = grdHolidayDef[j].HolidayDate.ToString().Trim();
                            }
                            if (!Information.IsDBNull(grdHolidayDef[j].HolidayName))
                            {
                                if (grdHolidayDef[j].HolidayName == "")
                                {
                                    if (!isMsg)
                                    {
                                        isMsg = true;
                                        ret.success = false;
                                    }
                                    else
                                    {
                                        ret.success = false;
                                    }
                                }
                                else
                                {
                                    strHolidayName = grdHolidayDef[j].HolidayName.ToString().Trim();
                                }
                            }
                            else if (!isMsg)
                            {
                                isMsg = true;
                                ret.success = false;
                            }
                            else
                            {
                                strHolidayName = "";
                            }
                            if (!Information.IsDBNull(grdHolidayDef[j].Misc))
                            {
                                strMemo = grdHolidayDef[j].Misc.ToString().Trim();
                            }
                            else
                            {
                                strMemo = "";
                            }
                            // A row without a currency or a name is skipped after setting
                            // ret.success to false, so no ID is taken from GetNextValue for it.
                            if (HolidayCcy == "" || strHolidayName == "")
                            {
                                ret.success = false;
                                continue;
                            }
                            // The next ID is taken before the duplicate check. It is used only
                            // when the database does not generate id itself.
                            strId = PelroRio.SVCLib.Core.DB.DB_Com_Methods.GetNextValue(oConn, "HolidayCalendar", "ID").ToString();
                            sql.Append("");
                            // Passing 0 checks for any existing row with this date and currency.
                            if (DB_HolidayDateExists(0, strHolidayDate, HolidayCcy))
                            {
                                // A duplicate sets ReturnMSG to "Dubli" and skips the row. Only
                                // the last duplicate's message stays, since each one writes the
                                // same value.
                                ret.ReturnMSG = "Dubli";
                                ret.success = false;
                                continue;
                            }
                            else
                            {
                                // This check decides whether the insert lists the id column and
                                // supplies strId.
                                Boolean IsTranSet = oConn.IsIdentitySet(PELRORIO_DBN.Instance().DefinitionDBName, "holidaycalendar", "id");
            
                                    sql = new StringBuilder();
                                    sql.Append(" Insert into ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..holidaycalendar ").Append(DB_Com_Methods.WRLC());
                                    sql.Append("(");
                                    if (!IsTranSet)
                                    {
                                        sql.Append("id,");
                                    }
                                    sql.Append("HolidayCcy,HolidayName,HolidayDate,HolidayType,Misc)");
                                    sql.Append(" values(");
                                    if (!IsTranSet)
                                    {
                                        sql.Append("'").Append(strId).Append("',");
                                    }
                                    sql.Append("@HolidayCcy,");
                                    sql.Append(" @strHolidayName,@HolidayDate,");
                                    sql.Append(" @strHolidayType,@strMemo)");
                                    parameters = new List<IDbDataParameter>();
                                    parameters.Add(oConn.GetINParameter("@HolidayCcy", HolidayCcy, DbType.String));
                                    parameters.Add(oConn.GetINParameter("@strHolidayName", strHolidayName, DbType.String));
                                    // Convert.ToDateTime throws if strHolidayDate cannot be
                                    // parsed, for example when HolidayDate was empty. That ends
                                    // the call through the catch.
                                    parameters.Add(oConn.GetINParameter("@HolidayDate", PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(Convert.ToDateTime(strHolidayDate)).ToString(), DbType.String));
                                    parameters.Add(oConn.GetINParameter("@strHolidayType", strHolidayType, DbType.String));
                                    parameters.Add(oConn.GetINParameter("@strMemo", strMemo, DbType.String));
                                    // recsase counts only inserts for which ExecuteSQL returned
                                    // true. The 'I' log row below is written either way.
                                    if (oConn.ExecuteSQL(sql.ToString(), parameters.ToArray()))
                                    {
                                        recsase = recsase+ 1;
                                    }
                              }
                            // The 'I' log row takes its own AuditID from GetNextValue, written
                            // only when AuditID is not an identity column.
                            Boolean IsLogTranSet = oConn.IsIdentitySet(PELRORIO_DBN.Instance().DefinitionDBName, "HolidayCalendar_Log", "AuditID");
                            AuditID = PelroRio.SVCLib.Core.DB.DB_Com_Methods.GetNextValue(oConn, "HolidayCalendar_Log", "AuditID");
                            sql = new StringBuilder();
                            sql.Append(" INSERT INTO ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..HolidayCalendar_Log ").Append(DB_Com_Methods.WRLC()).Append(" (");
                            if (!IsLogTranSet)
                            {
                                sql.Append("AuditID,");
                            }
                            sql.Append("HolidayCal_ID, ");
                            sql.Append(" HolidayCcy, HolidayDate, HolidayName, Misc, ");
                            sql.Append(" HolidayType,IUDType , ");
                            sql.Append(" AuditActionBy,AuditActionAt,AuditMisc1,AuditMisc2,AuditMisc3,AuditMisc4,AuditMisc5,");
                            sql.Append(" AuditIp,Old_New_Flag,SequenceId)  ");
                            sql.Append(" VALUES(");
                            if (!IsLogTranSet)
                            {
                                sql.Append("'").Append(AuditID).Append("', ");
                            }
                            // strId is written as a quoted literal. When id is an identity column,
                            // this is the value from GetNextValue, not the id the database
                            // assigned.
                            sql.Append("'").Append(strId).Append("', ");
                            sql.Append(" @HolidayCcy,@HolidayDate, @strHolidayName,@strMemo,");
                            sql.Append(" @strHolidayType,'I', ");
                            DateTime dateTime = Convert.ToDateTime(globalServerDate);
                            string date = dateTime.ToString("yyyy-MM-dd");
                            string time = dateTime.ToString("HH:mm:ss.fff");
                            sql.Append(" @UserID, '").Append(date).Append(" ").Append(time).Append(" ','','','','','', ");
                            // No log lookup runs for new rows, so seque keeps the value set for
                            // the last updated row, or 1 if no row was updated.
                            sql.Append(" @CurrentHostIPAddress,'N','").Append(seque).Append("')");
                            parameters = new List<IDbDataParameter>();
                            parameters.Add(oConn.GetINParameter("@HolidayCcy", HolidayCcy, DbType.String));
                            parameters.Add(oConn.GetINParameter("@HolidayDate", PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(strHolidayDate).ToString(), DbType.String));
                            parameters.Add(oConn.GetINParameter("@strHolidayName", strHolidayName, DbType.String));
                            parameters.Add(oConn.GetINParameter("@strMemo", strMemo, DbType.String));
                            parameters.Add(oConn.GetINParameter("@strHolidayType", strHolidayType, DbType.String));
                            parameters.Add(oConn.GetINParameter("@UserID", UserID, DbType.String));
                            parameters.Add(oConn.GetINParameter("@CurrentHostIPAddress", CurrentHostIPAddress, DbType.String));
                            // As on the update path, a failed log insert ends the loop.
                            if (!oConn.ExecuteSQL(sql.ToString(), parameters.ToArray()))
                            {
                                break;
                            }
                        }
                    }
                }
                if ((recsase > 0) || (recupd > 0))
                    {
                    string str = "Record(s)\r\n";
                    if ((recsase > 0))
                    {
                        str = str + "\t" + recsase + " Save successfully.\r\n";
                    }
                    if ((recupd > 0))
                    {
                        str = str + "\t" + recupd + " Update successfully.";
                    }
                }
                // ret.success is true only if no selected row was flagged. ReturnMSG is set only
                // when a duplicate was found.
                return ret;
            }
            catch (Exception ex)
            {
                ret.success = false;
                // The exception is rethrown with the method name added to its message and the
                // original kept as the inner exception.
                throw new Exception("Error occurred at DB_UpdateInsertHolidayDef :" + ex.Message, ex);
            }
            finally
            {
                // Clearing oConn forces a new accessor on the next call, including the null check
                // in DB_FillHolidayCalendarAuditTrailGrid.
                oConn = null;

            }

        }

        /// <summary>
        /// Returns the HolidayCalendar_Log rows whose holiday date lies in a date range, optionally
        /// for one currency, with their codes turned into words.
        /// </summary>
        internal DataTable DB_FillHolidayCalendarAuditTrailGrid(string I_strFromDate, string I_strToDate, string I_strCurrency)
        {
            try
            {
                parameters = new List<IDbDataParameter>();
                DataTable dt = new DataTable("AuditData");
                sql = new StringBuilder();
                // An accessor already held by this instance is reused, even one opened for another
                // database by an earlier method.
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }
                // IUDType codes I, D and U become Insert, Delete and Update. Any other code gives
                // NULL. Old_New_Flag is handled the same way, with O and N becoming Old and New.
                sql.Append(" SELECT HolidayCal_ID,AuditID,HolidayCcy,HolidayDate,HolidayName,Misc,HolidayType, case when  IUDType = 'I' then 'Insert' when  IUDType = 'D'  then 'Delete' when IUDType ='U' then 'Update' End IUDType ,AuditActionBy,");
                sql.Append(" AuditActionAt,AuditMisc1,AuditMisc2,AuditMisc3,AuditMisc4,AuditMisc5, case when  Old_New_Flag = 'O' then 'Old' when  Old_New_Flag = 'N'  then 'New' End Old_New_Flag ,SequenceId,AuditIp ");
                sql.Append(" FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..HolidayCalendar_Log ").Append(DB_Com_Methods.WNLC());
                // Style 106 removes the time from both the stored date and the bounds, so the
                // range includes whole days at both ends.
                sql.Append(" WHERE(Convert(smalldatetime, Convert(nvarchar(11), HolidayDate, 106)))");
                sql.Append(" BETWEEN CONVERT(Datetime,CONVERT(nvarchar(11),").Append("@I_strFromDate").Append(",106))");
                sql.Append(" AND CONVERT(Datetime,CONVERT(nvarchar(11),").Append("@I_strToDate").Append(",106))");
                // An empty currency means all currencies. The parameter is still bound when the
                // clause is left out.
                if (I_strCurrency != "")
                {
                    sql.AppendLine(" AND HolidayCcy=@I_strCurrency");
                }
                // Rows come back with the highest AuditID first.
                sql.Append(" Order By auditid desc");
                parameters.Add(oConn.GetINParameter("@I_strFromDate", PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(I_strFromDate), DbType.String));
                parameters.Add(oConn.GetINParameter("@I_strToDate", PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(I_strToDate), DbType.String));
                parameters.Add(oConn.GetINParameter("@I_strCurrency", I_strCurrency, DbType.String));
                dt = oConn.GetDataTable(sql.ToString(), parameters.ToArray());
                // Returns null when no log rows match, and also when an exception is caught.
                if (dt.Rows.Count > 0)
                {
                    return dt;
                }
                return null;
            }
            catch (Exception ex)
            {
                return null;
            }
        }
    }
}
