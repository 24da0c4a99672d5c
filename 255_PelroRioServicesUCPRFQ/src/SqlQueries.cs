/*
 * Builds the SQL text that the RFQ service runs for note, customer, dealer, booking-center and
 * order-type lookups and updates, and returns it as strings for a caller to execute. Most builders
 * prefix table names with database names from PELRORIO_DBN.Instance() and embed integer ids as
 * decimal text. String values are passed through EscapeSqlLiteral before they are quoted. The
 * LogMessages instance given to the constructor is used only by SQL_UpdateOrderType, which writes
 * its generated batch to the debug log.
 */
using PelroRio.SVCLib.Core.DB;
using System;
using System.Text;

namespace PelroRio.Services.UCP_RFQ
{
    /// <summary>
    /// Builds raw SQL text; database names are put in from PELRORIO_DBN and string values go
    /// through EscapeSqlLiteral.
    /// </summary>
    internal class SqlQueries
    {
        /// <summary>
        /// Set once in the constructor; SQL_UpdateOrderType calls DebugLog on it, so it must not be
        /// null when that method runs.
        /// </summary>
        private LogMessages OLogMessages;
        public SqlQueries(LogMessages PLogMessages)
        {
            this.OLogMessages = PLogMessages;
        }

        /// <summary>
        /// Doubles every single quote so the value stays inside its literal; for example, O'Neil
        /// becomes O''Neil. A null input returns null, and concatenating null in C# adds nothing,
        /// so a null name produces the empty literal ''.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }


        internal string SQL_GetNoteMasterDetails(int NoteMasterId)
        {


            try
            {
                StringBuilder sb = new StringBuilder();

                // Returns every column of the Note_Master row whose id matches, or no rows when
                // none does.
                sb.AppendLine("SELECT NM.* ");
                sb.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master NM With(NOLOCK) ");
                sb.AppendLine("WHERE NM.Note_Master_Id =" + NoteMasterId.ToString());

                return sb.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        internal string SQL_GetLatestReferenceNumber(int NoteMasterId)
        {

            try
            {
                StringBuilder sb = new StringBuilder();

                // Gives the next reference number for a note: the numeric maximum plus one. A note
                // with no rows gives 1, because ISNULL turns the missing maximum into 0.
                // Converting to BIGINT makes the maximum numeric, so references "7" and "12" give
                // 13 rather than using the textual maximum "7". Every Reference_Number for the
                // note must therefore convert to BIGINT.
                sb.AppendLine("SELECT ISNULL( MAX (CONVERT(BIGINT,NORM.Reference_Number) ),0) + 1 ");
                sb.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Order_RM NORM With(NOLOCK) ");
                sb.AppendLine("WHERE NORM.Note_Master_ID =" + NoteMasterId.ToString());

                return sb.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        internal string SQL_GetCustomerId(string CustomerName)
        {

            try
            {
                StringBuilder sb = new StringBuilder();

                sb.AppendLine("SELECT CD.CustomerID ");
                sb.AppendLine("FROM " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails CD WITH (NOLOCK) ");
                // Matches the customer name exactly; a name with no matching row returns an empty
                // result.
                sb.AppendLine("WHERE CD.CustomerName ='" + EscapeSqlLiteral(CustomerName) + "'");

                return sb.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        internal string SQL_GetRMId(string RMName)
        {

            try
            {
                StringBuilder sb = new StringBuilder();

                // TOP 1 returns at most one DealerId, even when several dealers share the name.
                sb.AppendLine("SELECT top 1 DD.DealerId ");
                sb.AppendLine("FROM " + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails DD WITH (NOLOCK) ");
                sb.AppendLine("WHERE DD.DealerName ='" + EscapeSqlLiteral(RMName) + "'");

                return sb.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        internal string SQL_UpdateTradeProcessFalg(int Note_Master_Id)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                // Sets EP_Trade_Proceed_YN to 'N' on the price responses of every RFQ that belongs
                // to the note and has RMPopUp_Flag 'Y'. These tables carry no database prefix, so
                // they resolve against the connection's current database.
                sb.AppendLine(" Update EPRD ");
                sb.AppendLine(" SET  EPRD.EP_Trade_Proceed_YN  ='N' ");
                sb.AppendLine(" FROM Note_Master NM With(nolock) ");
                sb.AppendLine(" JOIN ELN_RFQ E with(nolock)  ");
                sb.AppendLine(" ON NM.Note_Master_Id=E.ER_NM_ID  ");
                sb.AppendLine(" AND E.RMPopUp_Flag ='Y' ");
                sb.AppendLine(" JOIN ELN_Price_Response_Details  EPRD WITH(ROWLOCK)  ");
                sb.AppendLine(" ON EPRD.EP_ER_QuoteRequestId =E.ER_QuoteRequestId  ");
                sb.AppendLine(" WHERE NM.Note_Master_Id =" + Note_Master_Id.ToString());
                return sb.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        internal string SQL_BookingCenterInfo(string UserId)
        {

            try
            {
                StringBuilder sb = new StringBuilder();

                // DISTINCT removes rows repeated by the mapping join, and ORDER BY 1 sorts by
                // booking-center name.
                sb.AppendLine(" SELECT DISTINCT CD.Data_Value AS BookingCenterName");
                sb.AppendLine(" ,BCM.Booking_Center AS BookingCenterCode");
                sb.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..User_Group_Booking_Center_Mapping BCM");
                sb.AppendLine(" INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data CD ON BCM.Booking_Center = CD.Misc1");
                // Both the user's group and the user's entity are found through LOGIN by L_Id.
                // Each comparison uses '=' against a subquery, so an L_Id that matches more than
                // one LOGIN row makes SQL Server raise an error instead of returning rows.
                sb.AppendLine(" WHERE User_group = (");
                sb.AppendLine(" SELECT U_Id");
                sb.AppendLine(" FROM "+ PELRORIO_DBN.Instance().CommonDBName + "..LOGIN");
                sb.AppendLine(" WHERE L_Id = '" + EscapeSqlLiteral(UserId) + "'");
                sb.AppendLine(" )");
                sb.AppendLine(" AND CD.entity_id = (");
                sb.AppendLine(" SELECT Users_Entity_Id");
                sb.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..users WITH (NOLOCK)");
                sb.AppendLine(" WHERE U_ID = (");
                sb.AppendLine(" SELECT U_Id");
                sb.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..LOGIN");
                sb.AppendLine(" WHERE L_Id = '" + EscapeSqlLiteral(UserId) + "'");
                sb.AppendLine(" )");
                sb.AppendLine(" )");
                sb.AppendLine(" ORDER BY 1 ");

                return sb.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        internal string SQL_TransactionShareInfo(int NoteMasterId)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                // Passes dbo.Split the note's Asset text, with NULL replaced by an empty string,
                // and a comma separator, then returns its Data column as [Index].
                sb.AppendLine(" SELECT Data As [Index]");
                sb.AppendLine(" FROM [dbo].[Split]((");
                sb.AppendLine(" SELECT ISNULL(Asset, '')");
                sb.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master NM WITH (NOLOCK)");
                sb.AppendLine(" WHERE NM.Note_Master_Id = " + Convert.ToString(NoteMasterId));
                sb.AppendLine(" ), ',')");
                return sb.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        internal string SQL_OrderType()
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                // Lists the Common_Data values of type 'Order Type' in ascending order.
                sb.AppendLine(" SELECT CD.Data_Value AS [OrderType] ");
                sb.AppendLine(" FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data CD with(nolock)");
                sb.AppendLine(" WHERE CD.Data_Type = 'Order Type' Order by 1 ASC");
                return sb.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        internal string SQL_UpdateOrderType(int EntityId
            , string HomeEntityName
            , string LoginId
            , int NoteMasterId
            , string OrderType
            , string Share
            , string OrderTypeAmount
            )
        {
            StringBuilder sb = null;
            try
            {
                sb = new StringBuilder();
                // Builds a two-statement batch. The first statement sets the note's Order_Type.
                // The second copies the same order type and the note's Upfront value into
                // EP_OrderType and EP_OfferPrice on every price response linked through
                // ELN_RFQ.ER_NM_ID.
                sb.AppendLine(" Update " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master WITH(ROWLOCK)");
                sb.AppendLine(" SET Order_Type ='"+ EscapeSqlLiteral(OrderType) + "' ");
                sb.AppendLine(" Where Note_Master_Id =" + Convert.ToString(NoteMasterId) +"  ");

                sb.AppendLine(" ");
                sb.AppendLine(" ");

                sb.AppendLine(" UPDATE EPRD");
                // EP_OfferPrice is read from Note_Master by a subquery, so it takes the Upfront
                // value stored when the batch runs.
                sb.AppendLine(" SET EPRD.EP_OrderType = '" + EscapeSqlLiteral(OrderType) + "' , EPRD.EP_OfferPrice=(Select NM. Upfront  from " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master NM With(nolock)  Where NM.Note_Master_Id =" + Convert.ToString(NoteMasterId)  + ")");
                sb.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName +  "..ELN_Price_Response_Details EPRD WITH (ROWLOCK)");
                sb.AppendLine(" INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..ELN_RFQ ELNRFQ WITH (NOLOCK) ");
                sb.AppendLine(" ON EPRD.EP_ER_QuoteRequestId = ELNRFQ.ER_QuoteRequestId");
                sb.AppendLine(" WHERE ER_NM_ID = " + Convert.ToString(NoteMasterId));
                // The batch text goes to DebugLog, which writes it only while the debug switch is
                // enabled.
                OLogMessages.DebugLog(sb.ToString());
                return sb.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
