/*
 * Gives the reset-dates service its data access: each method reads note master, template or
 * exchange data from the common database and returns a DataTable, or a string for the exchange
 * lookup. Integer ids are appended to the SQL text, while the exchange name and the stored
 * procedure input travel as parameters. The StringBuilder and accessor fields are shared by all
 * methods and cleared in each finally block. DB_GetResetDates needs two reads in order: first the
 * template code, then the table it names.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.DataContract.UCPResetDatesSchedule;


namespace PelroRio.Services.UCPResetDatesSchedule.DB_Provider
{
    internal class DB_UCP_ResetDates_Schedule
    {
        private StringBuilder SQLData; //hold SQL string
        private IFINIQDBAccess oConn; //hold db connection
        /// <summary>
        /// Schema owner for DB_GetResetDates. It is set from entity config on every call to that
        /// method and is not cleared afterwards.
        /// </summary>
        private string Username;

        internal DataTable DB_GetTranchName(int iNoteMasterID)
        {  
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                // The aliases give the result the column names Tranche_Name and ProductCode. An id
                // of 42 produces the clause where note_master_id =42.
                SQLData.AppendLine("SELECT Product_Name  as Tranche_Name, strategy_code as ProductCode FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_master WITH (NOLOCK)");
                SQLData.AppendLine("where note_master_id =" + iNoteMasterID.ToString());

                return oConn.GetDataTable(SQLData.ToString());

            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        }

        internal DataTable DB_GetTranchData(int iNoteMasterID, int EntityID, int iTemplateID)
        {
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                SQLData = new StringBuilder();
                // convert(date, ...) drops the time part, so a trade timestamp that carries a time
                // comes back as the calendar date alone.
                SQLData.AppendLine("SELECT  NM.currency,convert(date," + "NM.Trade_Date) as Trade_Date,convert(date,NM.Strike_Date) as Strike_Date FROM ");
                SQLData.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Note_Master NM WITH(NOLOCK)");
                SQLData.AppendLine("where NM.Note_Master_Id= " + iNoteMasterID.ToString());

                return oConn.GetDataTable(SQLData.ToString());

            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        }

        internal DataTable DB_GetResetDateSchedule(int iNoteMasterId)
        {
            IDbDataParameter[] InPrams = new IDbDataParameter[1];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The id is wrapped in a SqlParameter built from an int, so its type is inferred
                // from the value rather than set through GetINParameter.
                InPrams[0] = new SqlParameter("@NoteMasterID", iNoteMasterId);
                return oConn.GetDataTableFromStProc("[UCP_Get_ResetDateSchedule]", InPrams);

            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        }

        /// <summary>
        /// Returns the trade, effective, maturity and FX observation dates, plus Exotic_Date1 as
        /// SettlementDate, for the note. They are read from the template table that the template id
        /// names.
        /// </summary>
        internal DataTable DB_GetResetDates(int iNoteMasterID, int EntityID, int iTemplateID)
        {
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            string strTemplateCode = "";
            try
            {

                // Username is used as the schema that owns the template table. If the entity has
                // no configured value, it falls back to PelroRioApp.
                Username = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UCPAppUserName", EntityID, "");
                if (Username == "")
                {
                    Username = "PelroRioApp";
                }
                SQLData = new StringBuilder();
                SQLData.AppendLine("SELECT Template_Code from Template_Master with(nolock) where template_id=" + iTemplateID.ToString());
                // Convert.ToString turns a null scalar into an empty string, and that value
                // becomes the table name part of the next query.
                strTemplateCode = Convert.ToString(oConn.ExecuteScalar(SQLData.ToString(), "0"));

                SQLData = new StringBuilder();
                // The result is a three-part name: common database, then owner, then template
                // code. For example, database D, owner PelroRioApp and code T1 give
                // D.PelroRioApp.T1.
                SQLData.AppendLine("SELECT TrdDate, EffDate, MatDate, FXObsDate, NM.Exotic_Date1 as SettlementDate FROM " + PELRORIO_DBN.Instance().CommonDBName + ".").Append(Username).Append("." + strTemplateCode + " WITH (NOLOCK)");
                SQLData.AppendLine(" Inner Join ");
                SQLData.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Note_Master NM WITH(NOLOCK)");
                // The join matches the note's Template_Sr_No to Sr_No and then keeps only the
                // requested note, so the dates come from that note's row in the template table.
                SQLData.AppendLine("on NM.Template_Sr_No=Sr_No where NM.Note_Master_Id= " + iNoteMasterID.ToString());

                return oConn.GetDataTable(SQLData.ToString());

            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        }

        internal string DB_GetExchange(string share)
        {
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                SQLData.AppendLine("SELECT Long_Name FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Exchange WITH (NOLOCK)");
                SQLData.AppendLine("where Exchange_Name = @share");

                // A null share is sent as an empty string.
                IDbDataParameter[] InPrams = new IDbDataParameter[] { oConn.GetINParameter("@share", share ?? String.Empty, DbType.String) };
                DataTable dtExchange = oConn.GetDataTable(SQLData.ToString(), InPrams);
                // Only the first row's Long_Name is used. With no row the result is String.Empty,
                // and a DBNull value also becomes an empty string through Convert.ToString.
                if (dtExchange != null && dtExchange.Rows.Count > 0)
                {
                    return Convert.ToString(dtExchange.Rows[0][0]);
                }
                return String.Empty;

            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        }
    }
}
