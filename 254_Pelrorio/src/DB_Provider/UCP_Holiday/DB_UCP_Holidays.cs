/*
 * Reads and maintains the holiday calendar in the definition database. It returns a
 * currency-filtered holiday list and the active FX asset codes, inserts and updates holiday rows
 * in batches, and deletes them in batches by id. Each method takes a new accessor into the oConn
 * field and rebuilds the SQLData field, so both are instance state overwritten on every call. Each
 * write method puts one statement per input row into a single command, suffixes each parameter
 * name with the row index, and returns ExecuteSQL's boolean for the whole batch.
 */
using PelroRio.DataContracts.UCP_Holiday;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Com;
using PelroRio.NDLib.Core.Com;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace PelroRio.DB_Provider.UCP_Holiday
{
    public class DB_UCP_Holidays
    {
        StringBuilder SQLData = null;
        IFINIQDBAccess oConn = null;
        /// <summary>
        /// Returns every holiday whose HolidayCcy contains the given text anywhere, because of the
        /// '%' on both sides of the LIKE, ordered by date. A null currency is sent as an empty
        /// string.
        /// </summary>
        public DataTable DB_GetRecords(string strCurremcy)
        {
            try
            {
            IDbDataParameter[] oDataParam = new IDbDataParameter[1];
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            SQLData = new StringBuilder();
            SQLData.AppendLine("select ID, HolidayCcy as 'HolidayCurrency',HolidayDate as 'HolidayDate',HolidayName as 'HolidayName',HolidayType as 'HolidayType'  from " + PELRORIO_DBN.Instance().DefinitionDBName + "..HolidayCalendar WITH(NOLOCK) ");
            SQLData.AppendLine("Where HolidayCcy like '%' + @Currency + '%'");
            SQLData.AppendLine("order by [HolidayDate]");
            oDataParam[0] = oConn.GetINParameter("@Currency", strCurremcy ?? "");
            return  oConn.GetDataTable(SQLData.ToString(), oDataParam);
            }
            catch(Exception ex)
            {
                // Failures reach the caller wrapped in PelroRioServiceException.
                throw new PelroRioServiceException(ex);
            }

        }

        /// <summary>
        /// Lists Code and ID of the FX assets whose ActivationFlag is 1, sorted by code. The query
        /// has no inputs, so no parameters are passed.
        /// </summary>
        public DataTable DB_GetCurrency()
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                SQLData = new StringBuilder();

                SQLData.AppendLine(" Select Code, ID from " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef WITH (NOLOCK)");
                SQLData.AppendLine(" Where TypeAsset = 'FX' and ActivationFlag = 1 order by code ");
                return oConn.GetDataTable(SQLData.ToString());
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Builds one command for the whole array. Rows flagged "U" become UPDATE statements keyed
        /// by ID, rows flagged "I" become INSERT statements, and rows with any other flag add
        /// nothing. The currency is written only on insert; an update changes only date, name and
        /// type.
        /// </summary>
        public bool DB_Insert_HolidaysDetail(HolidaysList[] struct_holiday)
        {
            int i = 0;
            try
            {
                 
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                SQLData = new StringBuilder();
                List<IDbDataParameter> oDataParam = new List<IDbDataParameter>();
                // The index suffix keeps each row's parameters apart. With two update rows, the
                // text holds @HolidayDate0 and @HolidayDate1, and both parameters go into the same
                // list.
                for (i = 0; i <= struct_holiday.Length - 1; i++)
                {
                    if (struct_holiday[i].IUFlag == "U")
                    {
                        SQLData.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().DefinitionDBName + "..HolidayCalendar WITH (ROWLOCK)  ");
                        SQLData.AppendLine(" SET HolidayDate=@HolidayDate" + i);
                        SQLData.AppendLine(",HolidayName=@HolidayName" + i);
                        SQLData.AppendLine(",HolidayType=@HolidayType" + i);
                        SQLData.AppendLine("where ID=@ID" + i);
                        oDataParam.Add(oConn.GetINParameter("@HolidayDate" + i, struct_holiday[i].HolidayDate ?? ""));
                        oDataParam.Add(oConn.GetINParameter("@HolidayName" + i, struct_holiday[i].HolidayName ?? ""));
                        oDataParam.Add(oConn.GetINParameter("@HolidayType" + i, struct_holiday[i].HolidayType ?? ""));
                        oDataParam.Add(oConn.GetINParameter("@ID" + i, Convert.ToString(struct_holiday[i].ID) ?? ""));
                    }
                    else if (struct_holiday[i].IUFlag == "I")
                    {
                        SQLData.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().DefinitionDBName + "..HolidayCalendar WITH (ROWLOCK)  ");
                        SQLData.AppendLine("(HolidayCcy,HolidayDate,HolidayName,HolidayType,ID) VALUES ");
                        SQLData.AppendLine("(@HolidayCcy" + i);
                        SQLData.AppendLine(",@HolidayDate" + i);
                        SQLData.AppendLine(",@HolidayName" + i);
                        SQLData.AppendLine(",@HolidayType" + i);
                        // The new ID is the current maximum plus one, or 1 when the table is
                        // empty. UPDLOCK and HOLDLOCK take update locks on the range read and hold
                        // them until the transaction ends. Within one batch each INSERT runs after
                        // the one before it, so a later row's maximum already includes the ids
                        // given to earlier rows.
                        SQLData.AppendLine(",(select isnull(max(id),0)+1 from " + PELRORIO_DBN.Instance().DefinitionDBName + "..HolidayCalendar WITH(UPDLOCK, HOLDLOCK))");
                        SQLData.AppendLine(")");
                        oDataParam.Add(oConn.GetINParameter("@HolidayCcy" + i, struct_holiday[i].HolidayCcy ?? ""));
                        oDataParam.Add(oConn.GetINParameter("@HolidayDate" + i, struct_holiday[i].HolidayDate ?? ""));
                        oDataParam.Add(oConn.GetINParameter("@HolidayName" + i, struct_holiday[i].HolidayName ?? ""));
                        oDataParam.Add(oConn.GetINParameter("@HolidayType" + i, struct_holiday[i].HolidayType ?? ""));
                    }
                }
                // The return value is what ExecuteSQL reports for the batch as a whole; no row
                // counts are checked here.
                if (oConn.ExecuteSQL(SQLData.ToString(), oDataParam.ToArray()) == true)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        public bool DB_Delete_HolidaysDetail(HolidaysList[] struct_Holiday)
        {
            int i = 0;
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                SQLData = new StringBuilder();
                IDbDataParameter[] oDataParam = new IDbDataParameter[struct_Holiday.Length];

                for (i = 0; i <= struct_Holiday.Length - 1; i++)
                {
                    SQLData.AppendLine(" Delete from " + PELRORIO_DBN.Instance().DefinitionDBName + "..HolidayCalendar ");
                    SQLData.AppendLine(" Where id = @ID" + i);
                    oDataParam[i] = oConn.GetINParameter("@ID" + i, Convert.ToString(struct_Holiday[i].ID) ?? "");
                }
                if (oConn.ExecuteSQL(SQLData.ToString(), oDataParam) == true)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
