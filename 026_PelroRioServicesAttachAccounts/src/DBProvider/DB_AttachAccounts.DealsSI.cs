/*
 * Builds the batched DealsSI UPDATE or INSERT text for one deal and the parameter array that goes
 * with it. All three methods pick rows with the same filter, so the index suffix on each parameter
 * name (@AC_Type0, @AC_Type1, …) lines up between the SQL text and the parameters. Either SQL
 * builder must be paired with DealsSI_Parameters for the same deal and array. With no matching
 * rows, the SQL is empty and the parameters hold only @Deal_No.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using PelroRio.Services.AttachAccounts.DataContract;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.AttachAccounts.DBProvider
{
    /// <summary>
    /// The SIMPLE saving method's DealsSI statements (called by DB_Save_DealsAccounts; not in the code, written from
    /// its calls): the deal's captured instructions, a row each keyed by deal, data type and action code.
    /// </summary>
    public partial class DB_AttachAccounts
    {
        /// <summary>
        /// This order sets the column order in both SQL builders and must match the values array in
        /// DealsSI_Parameters.
        /// </summary>
        private static readonly string[] DealsSIColumns = { "AC_Type", "AC_No", "FD_No", "Entry_Ccy", "Entry_Amount", "Updated_By", "Remark1", "Remark2" };

        private static List<SI_Capture> DealsSIRows(long lngDealNo, SI_Capture[] i_udt_SI_Capture)
        {
            // Null entries are skipped, and array order is kept, which gives each row its index i.
            return i_udt_SI_Capture.Where(c => c != null && c.Deal_No == lngDealNo).ToList();
        }

        /// <summary>Updates the deal's DealsSI rows from the captured instructions.</summary>
        private StringBuilder DB_Update_DealsSI_SQL(long lngDealNo, SI_Capture[] i_udt_SI_Capture)
        {
            StringBuilder sb = new StringBuilder();
            List<SI_Capture> rows = DealsSIRows(lngDealNo, i_udt_SI_Capture);
            for (int i = 0; i < rows.Count; i++)
            {
                sb.Append(" UPDATE " + PELRORIO_DBN.Instance().DCDDBName + "..DealsSI SET ");
                // For i = 1 this gives "AC_Type = @AC_Type1, AC_No = @AC_No1, …", and Updated_At
                // comes from the server clock.
                sb.Append(string.Join(", ", DealsSIColumns.Select(c => c + " = @" + c + i))).Append(", Updated_At = GETDATE()");
                sb.AppendLine(" WHERE Deal_No = @Deal_No AND Data_Type = @Data_Type" + i + " AND Action_Code = @Action_Code" + i);
            }
            return sb;
        }

        /// <summary>Inserts the deal's captured instructions into DealsSI.</summary>
        private StringBuilder DB_Insert_Into_DealsSI_SQL(long lngDealNo, SI_Capture[] i_udt_SI_Capture)
        {
            StringBuilder sb = new StringBuilder();
            List<SI_Capture> rows = DealsSIRows(lngDealNo, i_udt_SI_Capture);
            for (int i = 0; i < rows.Count; i++)
            {
                sb.Append(" INSERT INTO " + PELRORIO_DBN.Instance().DCDDBName + "..DealsSI (Deal_No, Data_Type, Action_Code, " + string.Join(", ", DealsSIColumns) + ", Updated_At)");
                sb.AppendLine(" VALUES (@Deal_No, @Data_Type" + i + ", @Action_Code" + i + ", " + string.Join(", ", DealsSIColumns.Select(c => "@" + c + i)) + ", GETDATE())");
            }
            return sb;
        }

        /// <summary>The values of the DealsSI statements.</summary>
        private static IDbDataParameter[] DealsSI_Parameters(long lngDealNo, SI_Capture[] i_udt_SI_Capture)
        {
            // @Deal_No is shared by every statement, so it is added only once.
            List<IDbDataParameter> p = new List<IDbDataParameter> { new SqlParameter("@Deal_No", lngDealNo) };
            List<SI_Capture> rows = DealsSIRows(lngDealNo, i_udt_SI_Capture);
            for (int i = 0; i < rows.Count; i++)
            {
                SI_Capture r = rows[i];
                object[] values = { r.AC_Type, r.AC_No, r.FD_No, r.Entry_Ccy, r.Entry_Amount, r.Updated_By, r.Remark1, r.Remark2 };
                // A null Data_Type or Action_Code is sent as an empty string.
                p.Add(new SqlParameter("@Data_Type" + i, (object)r.Data_Type ?? ""));
                p.Add(new SqlParameter("@Action_Code" + i, (object)r.Action_Code ?? ""));
                // values[c] pairs with DealsSIColumns[c], so both need the same order. Null values
                // are sent as empty strings.
                for (int c = 0; c < DealsSIColumns.Length; c++) p.Add(new SqlParameter("@" + DealsSIColumns[c] + i, values[c] ?? ""));
            }
            return p.ToArray();
        }
    }
}
