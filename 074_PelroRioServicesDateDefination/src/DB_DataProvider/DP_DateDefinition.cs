/*
 * Reads and writes date-mode holiday settings in the NetQEN_HolidaySettings table of the common
 * database, and reads the active entity list from Entity_Master. It builds SQL text and runs it
 * through an IFINIQDBAccess accessor. Each public method creates its accessor and builder, runs
 * one or more statements, and clears them in finally. Any error becomes a FaultException carrying
 * the innermost message. Rows are keyed by DateMode plus EntityId, where EntityId 0 selects the
 * row whose EntityID is NULL. DB_Save calls DB_chkduplicte partway through its loop, which is why
 * it works on its own Con1/strSQL1 fields.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using PelroRio.SVCLib.Core.DB;
using System.ServiceModel;
using PelroRio.Services.DateDefination.DataContract;

namespace PelroRio.Services.DateDefination.DB_DataProvider
{
    public class DP_DateDefinition
    {
        /// <summary>
        /// strSQL and Con serve the single-statement methods and DB_chkduplicte; each of those
        /// methods reassigns them on entry and sets them to null in its finally block.
        /// </summary>
        private StringBuilder strSQL;
        /// <summary>
        /// strSQL1 and Con1 belong to DB_Save alone: DB_Save calls DB_chkduplicte inside its loop,
        /// and that call nulls strSQL and Con in its finally, so sharing those fields would leave
        /// DB_Save with a null builder and accessor for the following rows.
        /// </summary>
        private StringBuilder strSQL1;
        private IFINIQDBAccess Con;
        private IFINIQDBAccess Con1;

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. a'b
        /// becomes a''b. Null stays null, and C# string concatenation turns null into an empty
        /// string, so a null field is written as ''.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns the distinct id/name pairs of active entities (ActiveYN = 'Y'), leaving out
        /// three fixed system entity codes; the service converts the table to DC_GetEntity objects.
        /// </summary>
        public DataTable DB_GetEntity()
        {
            try
            {
                strSQL = new StringBuilder();
                // The accessor comes from the factory for DBN.CommonDBName, while table names are
                // prefixed with PELRORIO_DBN.Instance().CommonDBName in the db..table form.
                Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // WITH(NOLOCK) lets the read run without taking shared locks, so it can also see
                // uncommitted rows.
                strSQL.Append(" SELECT distinct entity_id,entity_name from " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master WITH(NOLOCK)");
                strSQL.Append(" Where entity_code Not in ('SysAdm','SysAut','SysReg') ANd ActiveYN = 'Y'");
                return Con.GetDataTable(strSQL.ToString());
            }
            catch (Exception e)
            {
                // GetBaseException walks to the innermost exception, so the WCF caller receives
                // only that message, without the outer wrappers or stack.
                throw new FaultException(e.GetBaseException().Message);
            }
            finally
            {
                // Resetting the fields here means a later method never sees this call's accessor
                // or SQL text.
                Con = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Returns settings rows joined to their entity names. EntityId "0" returns every row
        /// ordered by EntityId; any other value returns only rows for that id. Each row carries a
        /// constant Checkbx of 'false'.
        /// </summary>
        public DataTable DB_GetGridData_on_Load(string EntityId)
        {
            try
            {
                strSQL = new StringBuilder();
                Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // The test is on the exact text "0" (ToUpper changes nothing for digits), so "00"
                // or "" take the filtered branch. A null EntityId throws here inside the try and
                // reaches the caller as a FaultException.
                if (EntityId.ToString().ToUpper().Equals("0"))
                {
                    strSQL.Append(" SELECT 'false' as Checkbx,NH.DateMode,EM.entity_name,NH.DCY_HOL,NH.ACY_HOL,NH.LCY_HOL,NH.GCY_HOL,NH.DCD_HOL,");
                    strSQL.Append("NH.Direction,NH.LCY_WeekEnd_HOL,NH.WeekEnd_Direction,NH.HCY_HOL,NH.USD_HOL,NH.MonthEnd_Direction,NH.GCY_IN_Deal_Pair_HOL ");
                    strSQL.Append("from " + PELRORIO_DBN.Instance().CommonDBName + "..NetQEN_HolidaySettings NH WITH(NOLOCK) left outer join ");
                    // The left outer join keeps settings rows whose EntityId is NULL or has no
                    // Entity_Master match; their entity_name comes back NULL.
                    strSQL.Append(PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master EM WITH(NOLOCK) on EM.entity_id=NH.EntityId order by NH.EntityId ASC ");
                }
                else
                {
                    strSQL.Append(" SELECT 'false' as Checkbx,NH.DateMode,EM.entity_name,NH.DCY_HOL,NH.ACY_HOL,NH.LCY_HOL,NH.GCY_HOL,");
                    strSQL.Append(" NH.DCD_HOL,NH.Direction,NH.LCY_WeekEnd_HOL,NH.WeekEnd_Direction,NH.HCY_HOL,NH.USD_HOL,NH.MonthEnd_Direction,NH.GCY_IN_Deal_Pair_HOL ");
                    strSQL.Append("from " + PELRORIO_DBN.Instance().CommonDBName + "..NetQEN_HolidaySettings NH WITH(NOLOCK) left outer join ");
                    strSQL.Append(PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master EM WITH(NOLOCK) on EM.entity_id=NH.EntityId ");
                    // The id is quoted after SqlText, so for example "5" yields where EntityId=
                    // '5'.
                    strSQL.Append("where EntityId= '" + SqlText(EntityId) + "'");
                }

                return Con.GetDataTable(strSQL.ToString());
            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
            finally
            {
                Con = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Returns true as soon as a ticked row already has a settings row with the same DateMode
        /// and EntityId. Unticked rows are skipped, so an empty array, or one with no ticked rows,
        /// returns false.
        /// </summary>
        public bool DB_chkduplicte(DC_GetGridData_on_Load[] I_Chkduplicate)
        {
            DataTable dt = new DataTable();
            bool blnresult = false;
            int i = 0;
            try
            {
                strSQL = new StringBuilder();
                Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // The !blnresult condition stops the loop at the first match, so no further rows
                // are queried once true is known.
                for (i = 0; i < I_Chkduplicate.Length && !blnresult; i++)
                {
                    strSQL.Clear();
                // The comparison is case-sensitive: "true" or "TRUE" counts as unticked.
                if (I_Chkduplicate[i].Checkbx == "True")
                {
                    // EntityId 0 maps to EntityID IS NULL because = NULL never matches in SQL. For
                    // example, DateMode A with EntityId 0 checks the NULL-entity row for A, while
                    // EntityId 5 checks EntityID='5'.
                    if (I_Chkduplicate[i].EntityId == 0)
                    {
                        strSQL.Append(" select DateMode,EntityId from " + PELRORIO_DBN.Instance().CommonDBName + "..NetQEN_HolidaySettings WITH(NOLOCK) ");
                        strSQL.Append(" Where DateMode='" + SqlText(I_Chkduplicate[i].DateMode) + "' and EntityID is NULL");
                        dt = Con.GetDataTable(strSQL.ToString());
                    }
                    else
                    {
                        strSQL.Append(" select DateMode,EntityId from " + PELRORIO_DBN.Instance().CommonDBName + "..NetQEN_HolidaySettings WITH(NOLOCK) ");
                        strSQL.Append(" Where DateMode='" + SqlText(I_Chkduplicate[i].DateMode) + "' and EntityID='" + I_Chkduplicate[i].EntityId.ToString() + "'");
                        dt = Con.GetDataTable(strSQL.ToString());
                    }
                    // This point is reached only while no earlier row has matched, so setting
                    // false here never discards an earlier true.
                    if (dt.Rows.Count > 0)
                    {
                        blnresult = true;
                    }
                    else
                    {
                        blnresult = false;
                    }
                }
                }
                return blnresult;
            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
            finally
            {
                Con = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Writes every ticked row by looking up DateMode plus EntityId, updating all holiday
        /// columns if a row is found, and otherwise inserting one. The return value is the
        /// ExecuteSQL result of the last ticked row processed, so a later row's outcome replaces an
        /// earlier one's; with no ticked rows it returns false.
        /// </summary>
        public bool DB_Save(DC_GetGridData_on_Load[] I_Save)
        {
            DataTable dt = new DataTable();
            bool blnresult = false;
            int i = 0;
            try
            {
                strSQL1 = new StringBuilder();
                Con1 = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Unlike DB_chkduplicte, this loop does not stop early; each ticked row is
                // processed.
                for (i = 0; i < I_Save.Length; i++)
                {
                    // Clearing per row keeps one row's statement from being appended to the
                    // previous row's text.
                    strSQL1.Clear();
                if (I_Save[i].Checkbx == "True")
                {
                    if (I_Save[i].EntityId == 0)
                    {
                        strSQL1.Append(" select DateMode,EntityId from " + PELRORIO_DBN.Instance().CommonDBName + "..NetQEN_HolidaySettings WITH(NOLOCK) ");
                        strSQL1.Append(" Where DateMode='" + SqlText(I_Save[i].DateMode) + "' and EntityID is NULL");
                    }
                    else
                    {
                        strSQL1.Append(" select DateMode,EntityId from " + PELRORIO_DBN.Instance().CommonDBName + "..NetQEN_HolidaySettings WITH(NOLOCK) ");
                        strSQL1.Append(" Where DateMode='" + SqlText(I_Save[i].DateMode) + "' and EntityID='" + I_Save[i].EntityId.ToString() + "'");
                    }
                    dt = Con1.GetDataTable(strSQL1.ToString());
                    if (dt.Rows.Count > 0)
                    {
                        // The builder is cleared again so the lookup text is replaced by the
                        // UPDATE rather than prefixed to it.
                        strSQL1.Clear();
                        if (dt.Rows.Count > 0)
                        {
                            // The SET list writes back the same EntityId the WHERE clause matched
                            // (NULL for 0), so the row keeps its key and only the holiday and
                            // direction columns take new values.
                            if (I_Save[i].EntityId == 0)
                            {
                                strSQL1.Append(" Update " + PELRORIO_DBN.Instance().CommonDBName + "..NetQEN_HolidaySettings WITH(ROWLOCK) set DCY_HOL='" + SqlText(I_Save[i].DCY_HOL) + "' ,");
                                strSQL1.Append(" ACY_HOL='" + SqlText(I_Save[i].ACY_HOL) + "',LCY_HOL='" + SqlText(I_Save[i].LCY_HOL) + "',GCY_HOL='" + SqlText(I_Save[i].GCY_HOL) + "',");
                                strSQL1.Append("  DCD_HOL='" + SqlText(I_Save[i].DCD_HOL) + "',Direction='" + SqlText(I_Save[i].Direction) + "',EntityId=NULL,LCY_WeekEnd_HOL='" + SqlText(I_Save[i].LCY_WeekEnd_HOL) + "',WeekEnd_Direction='" + SqlText(I_Save[i].WeekEnd_Direction) + "' ,");
                                strSQL1.Append(" HCY_HOL='" + SqlText(I_Save[i].HCY_HOL) + "',USD_HOL='" + SqlText(I_Save[i].USD_HOL) + "',MonthEnd_Direction='" + SqlText(I_Save[i].MonthEnd_Direction) + "',GCY_IN_Deal_Pair_HOL='" + SqlText(I_Save[i].GCY_IN_Deal_Pair_HOL) + "'");
                                strSQL1.Append(" Where DateMode='" + SqlText(I_Save[i].DateMode) + "' and EntityID is NULL");
                            }
                            else
                            {
                                strSQL1.Append(" Update " + PELRORIO_DBN.Instance().CommonDBName + "..NetQEN_HolidaySettings WITH(ROWLOCK) set DCY_HOL='" + SqlText(I_Save[i].DCY_HOL) + "' ,");
                                strSQL1.Append(" ACY_HOL='" + SqlText(I_Save[i].ACY_HOL) + "',LCY_HOL='" + SqlText(I_Save[i].LCY_HOL) + "',GCY_HOL='" + SqlText(I_Save[i].GCY_HOL) + "',");
                                strSQL1.Append("  DCD_HOL='" + SqlText(I_Save[i].DCD_HOL) + "',Direction='" + SqlText(I_Save[i].Direction) + "',EntityId='" + I_Save[i].EntityId.ToString() + "',LCY_WeekEnd_HOL='" + SqlText(I_Save[i].LCY_WeekEnd_HOL) + "',WeekEnd_Direction='" + SqlText(I_Save[i].WeekEnd_Direction) + "' ,");
                                strSQL1.Append(" HCY_HOL='" + SqlText(I_Save[i].HCY_HOL) + "',USD_HOL='" + SqlText(I_Save[i].USD_HOL) + "',MonthEnd_Direction='" + SqlText(I_Save[i].MonthEnd_Direction) + "',GCY_IN_Deal_Pair_HOL='" + SqlText(I_Save[i].GCY_IN_Deal_Pair_HOL) + "' ");
                                strSQL1.Append(" Where DateMode='" + SqlText(I_Save[i].DateMode) + "' and EntityID='" + I_Save[i].EntityId.ToString() + "'");
                            }

                            // ExecuteSQL's boolean becomes this row's outcome and the current
                            // return value.
                            if (Con1.ExecuteSQL(strSQL1.ToString()))
                            {
                                blnresult = true;
                            }
                            else
                            {
                                blnresult = false;
                            }
                        }
                    }
                    else
                    {
                        strSQL1.Clear();
                        // DB_chkduplicte repeats the lookup on a one-element array. It nulls
                        // strSQL and Con on exit, which leaves strSQL1 and Con1 untouched.
                        if (DB_chkduplicte(new[] { I_Save[i] }) == false)
                        {
                            // For EntityId 0 the INSERT stores NULL in EntityId, so later lookups
                            // find the row through IS NULL; otherwise the id is written as a
                            // quoted literal.
                            if (I_Save[i].EntityId == 0)
                            {
                                strSQL1.Append("Insert into " + PELRORIO_DBN.Instance().CommonDBName + "..NetQEN_HolidaySettings(");
                                strSQL1.Append("DateMode,DCY_HOL,ACY_HOL,LCY_HOL,GCY_HOL,DCD_HOL,Direction,EntityId,LCY_WeekEnd_HOL,WeekEnd_Direction,HCY_HOL,USD_HOL,MonthEnd_Direction,GCY_IN_Deal_Pair_HOL )");
                                strSQL1.Append(" Values ('" + SqlText(I_Save[i].DateMode) + "','" + SqlText(I_Save[i].DCY_HOL) + "','" + SqlText(I_Save[i].ACY_HOL) + "','" + SqlText(I_Save[i].LCY_HOL) + "',");
                                strSQL1.Append("'" + SqlText(I_Save[i].GCY_HOL) + "','" + SqlText(I_Save[i].DCD_HOL) + "','" + SqlText(I_Save[i].Direction) + "',NULL,'" + SqlText(I_Save[i].LCY_WeekEnd_HOL) + "',");
                                strSQL1.Append("'" + SqlText(I_Save[i].WeekEnd_Direction) + "','" + SqlText(I_Save[i].HCY_HOL) + "','" + SqlText(I_Save[i].USD_HOL) + "','" + SqlText(I_Save[i].MonthEnd_Direction) + "','" + SqlText(I_Save[i].GCY_IN_Deal_Pair_HOL) + "')");
                            }
                            else
                            {
                                strSQL1.Append("Insert into " + PELRORIO_DBN.Instance().CommonDBName + "..NetQEN_HolidaySettings(");
                                strSQL1.Append("DateMode,DCY_HOL,ACY_HOL,LCY_HOL,GCY_HOL,DCD_HOL,Direction,EntityId,LCY_WeekEnd_HOL,WeekEnd_Direction,HCY_HOL,USD_HOL,MonthEnd_Direction,GCY_IN_Deal_Pair_HOL )");
                                strSQL1.Append(" Values ('" + SqlText(I_Save[i].DateMode) + "','" + SqlText(I_Save[i].DCY_HOL) + "','" + SqlText(I_Save[i].ACY_HOL) + "','" + SqlText(I_Save[i].LCY_HOL) + "',");
                                strSQL1.Append("'" + SqlText(I_Save[i].GCY_HOL) + "','" + SqlText(I_Save[i].DCD_HOL) + "','" + SqlText(I_Save[i].Direction) + "','" + I_Save[i].EntityId.ToString() + "','" + SqlText(I_Save[i].LCY_WeekEnd_HOL) + "',");
                                strSQL1.Append("'" + SqlText(I_Save[i].WeekEnd_Direction) + "','" + SqlText(I_Save[i].HCY_HOL) + "','" + SqlText(I_Save[i].USD_HOL) + "','" + SqlText(I_Save[i].MonthEnd_Direction) + "','" + SqlText(I_Save[i].GCY_IN_Deal_Pair_HOL) + "')");
                            }
                        }
                        if (Con1.ExecuteSQL(strSQL1.ToString()))
                        {
                            blnresult = true;
                        }
                        else
                        {
                            blnresult = false;
                        }
                    }
                }
                }
                return blnresult;
            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
            finally
            {
                // Only DB_Save's own fields are cleared here; strSQL and Con were already cleared
                // by DB_chkduplicte if it ran.
                Con1 = null;
                strSQL1 = null;
            }
        }
        /// <summary>
        /// Returns one DateMode row for each settings row with that DateMode, across all entities.
        /// The service converts the result to DC_Delete objects, so an empty array means no entity
        /// defines the mode.
        /// </summary>
        public DataTable DB_check_NetQEN_HolidaySettings(string DateMode,long EntityId)
        {
            try
            {
                strSQL = new StringBuilder();
                Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strSQL.Append(" select DateMode from " + PELRORIO_DBN.Instance().CommonDBName + "..NetQEN_HolidaySettings WITH(NOLOCK)");
                strSQL.Append(" where DateMode='" + SqlText(DateMode) + "'");

                return Con.GetDataTable(strSQL.ToString());
            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
            finally
            {
                Con = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Deletes every settings row with the given DateMode, whatever its EntityId, and returns
        /// ExecuteSQL's result.
        /// </summary>
        public bool DB_Delete(string DateMode, int EntityId)
        {
            bool blnresult = false;
            try
            {
                strSQL = new StringBuilder();
                Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL.Append(" Delete from " + PELRORIO_DBN.Instance().CommonDBName + "..NetQEN_HolidaySettings WITH(ROWLOCK) ");
                strSQL.Append(" where DateMode='" + SqlText(DateMode) + "' ");
                
                if (Con.ExecuteSQL(strSQL.ToString()))
                {
                    blnresult = true;
                }
                else
                {
                    blnresult = false;
                }
                return blnresult;
            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
            finally
            {
                Con = null;
                strSQL = null;
            }
        }
    }
}
