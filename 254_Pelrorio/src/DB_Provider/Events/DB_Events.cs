/*
 * Reads event-tab data for a note or customer from the common database. Two methods pass request
 * values to stored procedures and two build parameterized SELECT text; all four return a
 * DataTable. Every method takes an accessor for the common database from the factory and keeps it,
 * with the query builder, in the class's two fields for the length of the call. Each method sets
 * both fields back to null in its finally block. Because these fields are shared instance state, a
 * second call on the same instance replaces the accessor of one already running.
 */
namespace PelroRio.DB_Provider.Events
{
    using SVCLib.Core.DB;
    using System;
    using System.Data;
    using System.Text;
    using PelroRio.DataContracts.Events;

    /// <summary>
    /// This file if for DB Access Data.
    /// </summary>
    internal class DB_Events
    {
        /// <summary>
        /// SQL query builder.
        /// </summary>
        private StringBuilder SQL;

        /// <summary>
        /// DB accessor variable.
        /// </summary>
        private IFINIQDBAccess oConn = null;

        /// <summary>
        /// Gets the list of Data to populate EventViewer Tab.
        /// </summary>
        /// <param name="oReq">FillGridEventViewer.</param>
        /// <returns>DataTable</returns>
        public DataTable EventViewer(FillGridEventViewer oReq)
        {
            // Resets the shared builder and accessor, so nothing is carried over from an earlier
            // call.
            SQL = null;
            SQL = new StringBuilder();
            oConn = null;
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            DataTable dtResult = new DataTable();
            try
            {
                // A null customerId ends the call with null rather than an empty table, before any
                // procedure runs, and the finally block still clears the fields. A null
                // notemasterId or loginId is not checked here, so its Trim call throws and the
                // catch rethrows.
                if (oReq.customerId == null)
                    return null;
                IDbDataParameter[] Param = null;
                // Array.Resize on a null array allocates a new one, here with three empty slots
                // that the next lines fill.
                Array.Resize<IDbDataParameter>(ref Param, 3);
                // Each value is trimmed before it is bound, so padded input such as ' 42 ' reaches
                // the procedure as '42'.
                Param[0] = oConn.GetINParameter("@customerId", oReq.customerId.Trim(), DbType.String);
                Param[1] = oConn.GetINParameter("@noteMasterId", oReq.notemasterId.Trim(), DbType.String);
                Param[2] = oConn.GetINParameter("@loginId", oReq.loginId.Trim(), DbType.String);
                // The procedure's result set is loaded into dtResult through the ref argument, and
                // that same table is returned.
                oConn.FillDataTableFromStProc(ref dtResult, "usp_UCP_EventViewerTab", Param);
                return dtResult;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Gets the list of Messge.
        /// </summary>
        /// <param name="oReq">GetSwiftMsg.</param>
        /// <returns></returns>
        public DataTable SwiftMessge(GetSwiftMsg oReq)
        {
            IDbDataParameter[] Param;
            Param = new IDbDataParameter[1];
            Array.Resize<IDbDataParameter>(ref Param, 1);
            oConn = null;
            SQL = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                // Only the token is a parameter; the database name from PELRORIO_DBN is joined
                // into the query text.
                SQL.AppendLine("SELECT TPS_Swift_Messege FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(" ..SWIFT_Payment_Traffic_Monitor WITH(NOLOCK) ");
                SQL.AppendLine("WHERE TPS_TI_ID = @TokenId ");
                // Only rows flagged active are returned, ordered by creation time ascending, so
                // the oldest message comes first.
                SQL.AppendLine("AND TPS_Active_YN = 'Y'");
                SQL.AppendLine("order by TPS_Created_At");
                Param[0] = oConn.GetINParameter("@TokenId", oReq.TokenId, DbType.String);
                return oConn.GetDataTable(SQL.ToString(), Param);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Get customer and cpty name based on note master id.
        /// </summary>
        /// <param name="SetCustomerCptyName">SetCustomerCptyName</param>
        /// <returns></returns>
        public DataTable DB_GetCustomerCptyName(SetCustomerCptyName SetCustomerCptyName)
        {
            try
            {
                IDbDataParameter[] Param = new IDbDataParameter[1];
                Array.Resize<IDbDataParameter>(ref Param, 1);

                oConn = null;
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL = new StringBuilder();

                // The first branch lists the distinct active counterparties of the note from the
                // deal table, with their customer type.
                SQL.AppendLine("Select DISTINCT Customer_Id,Customer_Name,Active_YNFlag ,Deal_Customer_Type FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..note_deals ND WITH (NOLOCK)");

                SQL.AppendLine(" WHERE Note_Master_Id = @noteMasterId ");
                SQL.AppendLine(" and Active_YNFlag = 'Y' ");

                // UNION rather than UNION ALL, so a row that is identical across branches appears
                // once.
                SQL.AppendLine(" UNION ");
                SQL.AppendLine(" Select DISTINCT Customer_Id,Customer_Name,Active_YNFlag,Deal_Customer_Type FROM ");

                SQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName).Append("..note_deals ND WITH (NOLOCK)");
                SQL.AppendLine(" WHERE Note_Master_Id = @noteMasterId ");
                // Inactive rows are kept only when their deletion reason is TRANSFER, SWITCH or
                // SPLIT. ISNULL turns a missing reason into '', so those rows drop out.
                SQL.AppendLine(" and (Active_YNFlag = 'N' AND isnull(Nd.Deletion_Reason,'') in('TRANSFER','SWITCH','SPLIT')) ");

                // The third branch is added only when the flag is exactly "Y"; "y" or null leaves
                // it out. It adds customers whose id appears in RH_Misc2 of rule output history
                // rows that target this note with a nonzero formula. 'NA' is stripped before the
                // FLOAT conversion, so a formula of 'NA' becomes '', converts to 0 and is
                // excluded.
                if (SetCustomerCptyName.UCP_UseCustomerFromROHinEventTab == "Y")
                {
                    SQL.AppendLine("UNION");
                    SQL.AppendLine(" select CustomerID as Customer_Id, CustomerName  as Customer_Name, 'Y' as Active_YNFlag, 'Customer' as Deal_Customer_Type FROM ");
                    SQL.AppendLine(PELRORIO_DBN.Instance().CustomerDbName).Append("..CustomerDetails WITH (NOLOCK)");
                    SQL.AppendLine(" WHERE CustomerID in (select distinct(RH_Misc2) from");
                    SQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName).Append("..Rule_Output_History WITH (NOLOCK)");
                    SQL.AppendLine(" where RH_Target_Field  = @noteMasterId AND convert(FLOAT, replace(RH_Formula,'NA','')) <> 0) ");
                }

                // One parameter serves every branch, because each branch refers to @noteMasterId
                // by the same name.
                Param[0] = oConn.GetINParameter("@noteMasterId", SetCustomerCptyName.noteMasterId, DbType.String);
                return oConn.GetDataTable(SQL.ToString(), Param);

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Gets the list of Event base on Queus.
        /// </summary>        
        /// <returns>DataTable</returns>
        public DataTable EventsStatus(FillEventStatusTab FillEventStatusTab)
        {
            SQL = null;
            SQL = new StringBuilder();
            oConn = null;
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                // Three slots are created from a null array and filled with the token, user and
                // action class, none of them trimmed.
                IDbDataParameter[] Param = null;
                Array.Resize<IDbDataParameter>(ref Param, 3);
                Param[0] = oConn.GetINParameter("@tokenId", FillEventStatusTab.tokenId, DbType.String);
                Param[1] = oConn.GetINParameter("@loginId", FillEventStatusTab.UserId, DbType.String);
                Param[2] = oConn.GetINParameter("@Rh_Action_Class", FillEventStatusTab.RhActionClass, DbType.String);

                // The procedure's result is returned directly, and no SQL text is built.
                return oConn.GetDataTableFromStProc("usp_UCP_EventsStatusTab", Param);

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
    }
}
