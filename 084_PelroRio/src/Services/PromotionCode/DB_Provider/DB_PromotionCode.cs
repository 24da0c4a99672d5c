/*
 * Reads promotion-code log rows for a trade-date range. It joins the VW_Promotion_Code view with
 * CrossDef (on Deal_Pair = Code), DealsFX and DealsFX_Misc, across databases whose names come from
 * PELRORIO_DBN. The connection is fetched from PELRORIO_DB_FACTORY at the start of the call, and
 * both the SQL and oConn fields are cleared in finally, so no state survives between calls.
 */
using PelroRio.SVCLib.Core.DB;
using System;
using System.Linq;
using System.Text;
using System.Data;
using PelroRio.Services;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace PelroRio.Services.PromotionCode.DB_Provider
{
    internal class DB_PromotionCode
    {
        private StringBuilder SQL;
        private IFINIQDBAccess oConn;
        internal DataTable DB_GetPromotionLogData(string FromDate,string ToDate)
        {
            IDbDataParameter[] DBPara = new IDbDataParameter[2];
            try
            {
                SQL = new StringBuilder();
                // The finally block resets oConn, so this check always finds null and each call
                // takes a fresh accessor.
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                
               SQL.AppendLine("   select  CD.DecimalAmount,CD.DecimalRate,CD.Code,"); 
                SQL.AppendLine(" BCFX_Deal_NO,Pc.Trade_Date,Bank_Dir,Customer_Id,Customer_Name,Pc.Deal_Pair,Amount_CCY1,DFM.OrgAmtCCY1,Pc.Product_Type, ");
                SQL.AppendLine("  Product,Promotion_Code,PC .Counter_rate,Pc.Deal_Rate,Pc.Entered_By, ");
                SQL.AppendLine(" dm.DFM_SettledYN ,dfx.Book_Name ,dfx .Reason_Code , ");
                SQL.AppendLine("  Pc.Entered_At from " + PELRORIO_DBN.Instance().DCDDBName + "..VW_Promotion_Code PC" + DB_Com_Methods.WNLC());
                SQL.AppendLine("  join " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CD" + DB_Com_Methods.WNLC());
                SQL.AppendLine("   on  pc.Deal_Pair=cd.Code ");
                SQL.AppendLine("  join " + PELRORIO_DBN.Instance().DCDDBName + "..DealsFX_Misc DFM" + DB_Com_Methods.WNLC());
                SQL.AppendLine("    on pc.BCFX_Deal_NO = DFM .DFM_Deal_No ");
                SQL.AppendLine("  join " + PELRORIO_DBN.Instance().DCDDBName + ".. DealsFX DFX" + DB_Com_Methods.WNLC());
                SQL.AppendLine("   on pc.BCFX_Deal_NO   =DFX .Deal_No  ");
                // DealsFX_Misc is joined a second time under alias DM, through DealsFX, and
                // DFM_SettledYN is read from that alias.
                SQL.AppendLine("    join " + PELRORIO_DBN.Instance().DCDDBName + ".. DealsFX_Misc DM  " + DB_Com_Methods.WNLC());
                SQL.AppendLine("  on DFX .Deal_No =DM .DFM_Deal_No  ");
                // BETWEEN includes both end dates. ISNULL turns a missing Deletion_Reason into an
                // empty string, which passes NOT LIKE; a bare NULL would make the comparison
                // unknown and drop the row.
                SQL.AppendLine(" where Pc.Trade_Date  between   Convert(DATE,@FromDate) and  Convert(DATE,@ToDate) AND ISNULL(Deletion_Reason,'') NOT LIKE '%SYSTEM GENERATED%'");
                SQL.AppendLine("  order by BCFX_Deal_NO desc");
                // The dates are first parsed with Convert.ToDateTime, so an unparsable string
                // throws FormatException before any query runs. They are then formatted by
                // Core_Date.PelroRioDate and sent as strings, which the SQL converts to DATE.
                DBPara[0] = oConn.GetINParameter("@FromDate", Core_Date.PelroRioDate(Convert.ToDateTime(FromDate)), DbType.String);
                DBPara[1] = oConn.GetINParameter("@ToDate", Core_Date.PelroRioDate(Convert.ToDateTime(ToDate)), DbType.String);
                return oConn.GetDataTable(SQL.ToString(), DBPara);
            }
           catch (Exception Ex)
            {
                // Any failure is rethrown to FXPromotionCode, which turns it into a
                // FaultException.
                throw Ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
      
    }
}
