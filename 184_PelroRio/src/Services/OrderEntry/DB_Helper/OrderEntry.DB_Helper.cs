/*
 * Fetches the audit history of one order by joining the order-details audit log with the
 * order-master audit log in the common database on order ID, and returns the matching rows as a
 * DataTable. The accessor is looked up when the field is null and cleared after every call, so
 * each call gets a fresh accessor.
 */
using System;
using System.Data;
using System.ServiceModel;
using PelroRio.SVCLib.Core.DB;
using PelroRio.DataContracts.Enums.Com;
using System.Text;
using PelroRio.DataContracts.OrderEntry;

namespace PelroRio.Services.OrderEntry.DB_Helper
{
    public class DB_OrderAuditTrail
    {
        /// <summary>
        /// Rebuilt from scratch on every call.
        /// </summary>
        StringBuilder SQL;
        IFINIQDBAccess oDbAccessor;

        internal DataTable Db_GetOrderAuditTrail(string DealNo)
        {
            DataTable ds;
            IDbDataParameter[] param = new IDbDataParameter[1];

            // Because the finally block below nulls the field, this branch runs on every call.
            if (oDbAccessor == null)
            {
                oDbAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            }

            try
            {
                ds = new DataTable("OrderAuditTrail");
                SQL = new StringBuilder();
                SQL.AppendLine("Select OD.OrderID,Customer_ID, RM_ID, Order_Rate, Active_YN, BCFX_Order_ID, OM.Limit_ID, OM.Limit_earmark_Amt, OM.Limit_Before_Order, OM.Limit_After_Order,");
                SQL.AppendLine("OM.Limit_Amount, OD.order_pair, OD.order_type, OD.spot_Ref, OD.order_amount, OD.order_updated_By, OD.order_updated_At, OD.OD_Entity_ID, OD.TIMEZONE, OD.Ordervalidity_Type,");
                SQL.AppendLine("OD.USD_Eqvi, OD.THB_Eqvi, OD.transaction_Type, OD.FX_Product_COde, OD.Value_date, OD.SPOT_Date, OD.Maturity_Date, OD.Order_Dir, OD.Tenor, OD.Trade_ID ,OD.Order_date, OD.SM_SpotMargin");
                // AppendLine ends the previous line first, and the database name is then appended
                // to the new line, giving "<db>..order_details_auditlog".
                SQL.AppendLine("From ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..order_details_auditlog OD ");
                SQL.AppendLine("INNER JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Order_Master_auditlog OM ON OD.orderid = OM.orderid ");
                SQL.AppendLine("where OD.orderid = @DealNo");
                // The deal number is bound as a parameter and not concatenated into the SQL text.
                param[0] = oDbAccessor.GetINParameter("@DealNo", DealNo.ToString(), System.Data.DbType.String);

                ds = oDbAccessor.GetDataTable(SQL.ToString(), param);
                return ds;
            }
            catch (Exception e)
            {
                // Only the innermost exception's message reaches the client as a fault.
                throw new FaultException(e.GetBaseException().Message);
            }
            finally
            {
                oDbAccessor = null;
            }
        }
    }
}
