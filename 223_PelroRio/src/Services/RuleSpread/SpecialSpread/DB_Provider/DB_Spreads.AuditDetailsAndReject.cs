/*
 * Runs the maker-checker steps for special spreads against the DCD database. The read method
 * returns, for one entity and product, the newest log row of each spread that is still awaiting a
 * checker. The reject method walks the submitted spread details and works only on items marked
 * Rejected. For each of these it decides the status to write from the spread's last verified log
 * row, updates the specialspread row, reloads it and passes it with the same accessor to
 * DB_AuditTrailSpecialSpread_Log_MakerChecker. Both methods rethrow any failure as a new Exception
 * whose message is the function name followed by the original message.
 */
#region &quot;Namespace&quot;

using PelroRio.DataContracts.RuleSpread.SpecialSpreadContract;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Text;

#endregion

namespace PelroRio.Services.RuleSpread.SpecialSpread.DB_Provider
{
    /// <summary>
    /// This class contains
    /// 1. Manage SpecialSpread
    ///    DB_Get_Spread_Audit_Details
    /// </summary>
    internal partial class DB_Spreads
    {

        /// <summary>
        /// This is used to get audit trail using spread log
        /// </summary>

        /// <param name="I_EntityId"></param>
        /// <param name="product_code"></param>
        /// <returns></returns>
        internal System.Data.DataTable DB_Get_Spread_Audit_Details_Makerchecker(int I_EntityId, string product_code)
        {
            // This accessor runs the final query, and both named parameters below are bound to it.
            IFINIQDBAccess l_accessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
            StringBuilder l_strSQL = new StringBuilder();
            IDbDataParameter[] arr_parm = new IDbDataParameter[2];

            try
            {
                arr_parm[0] = l_accessor.GetIntParameter("@Entity_Id", I_EntityId);
                arr_parm[1] = l_accessor.GetINParameter("@product_code", product_code, System.Data.DbType.String);
                /*Added for TQ-35765 - Corrected the condition for fetching maker/checker data. It was enabled for all products*/
                l_strSQL.AppendLine(" SELECT SS.*, SS.SpreadID as [SSEId], SS.CustomerKey as [CKey], ");
                l_strSQL.AppendLine(" SS.CustomerCode as [CustomerCode],SS.DealerKey as [DKey],SS.DealerCode as [DealerCode],  ");
                l_strSQL.AppendLine(" SS.BookKey as [BKey],SS.BookCode as [BookCode],SS.LocationName as [LocationName],SS.DepositCurrency as [Currency],SS.CurrencyPair as [CurrencyPair], ");
                l_strSQL.AppendLine(" SS.Spread_Type as [SpreadType],");
                l_strSQL.AppendLine(" SS.NotionalBand as [Notional_Band],");
                l_strSQL.AppendLine(" SS.SalesSpread as [SpecialSpread],SS.Remarks as [RuleMessage]");
                // Each of these four optional columns is selected only when SpecialSpread_Log has
                // it, so the columns of the returned table depend on the schema. Callers must not
                // assume that MinDealNotional, MinimumSpreadAmount, MaximumSpreadAmount or
                // Direction is present.
                if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread_Log", "Min_Deal_Notional"))
                {
                    l_strSQL.AppendLine(", SS.Min_Deal_Notional as [MinDealNotional]");
                }
                if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread_Log", "Min_Spread_Amount"))
                {
                    l_strSQL.AppendLine(", SS.Min_Spread_Amount as [MinimumSpreadAmount]");
                }
                if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread_Log", "Max_Spread_Amount"))
                {
                    l_strSQL.AppendLine(", SS.Max_Spread_Amount as [MaximumSpreadAmount]");
                }
                if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread_Log", "Direction"))
                {
                    l_strSQL.AppendLine(", SS.Direction as [Direction]");
                }
                // These three columns are selected with no existence check, so the log table must
                // have Min_Spread_Percentage, Max_Spread_Percentage and Max_Deal_Notional or the
                // query fails.
                l_strSQL.AppendLine(" ,SS.Min_Spread_Percentage as [MinimumSpreadPercentage],SS.Max_Spread_Percentage as [MaximumSpreadPercentage],SS.Max_Deal_Notional as [MaximumDealNotional] ");
                l_strSQL.AppendLine("  FROM ");
                l_strSQL.AppendLine(PELRORIO_DBN.Instance().DCDDBName + "..specialspread_log SS with(nolock) ");
                l_strSQL.AppendLine(" JOIN " + PELRORIO_DBN.Instance().DCDDBName + "..specialspread SP with(nolock) ");
                // @Entity_Id is a single integer, so this IN list matches exactly one entity id.
                l_strSQL.AppendLine(" ON SS.spread_entity_id IN ( @Entity_Id) ");
                l_strSQL.AppendLine(" AND SS.SpreadID = SP.SpreadID ");
                // The subquery takes the highest SequenceID of all log rows for the spread, with
                // no filter on status. A spread is returned only when that newest row is itself a
                // new-side row ('N') with status Pending or New. For example, if sequence 7 is
                // Pending and sequence 8 is Approved, the spread is left out.
                l_strSQL.AppendLine(" AND SS.SequenceID = ( SELECT TOP 1 MAX(SequenceID) FROM ");
                l_strSQL.AppendLine(PELRORIO_DBN.Instance().DCDDBName + "..specialspread_log SPLL ");
                l_strSQL.AppendLine(" WHERE SPLL.SpreadID = SP.SpreadID  ) ");
                l_strSQL.AppendLine(" and Old_New_Flag = 'N' AND (SS.Verification_Status = 'Pending' OR SS.Verification_Status = 'New')");
                l_strSQL.AppendLine(" and SS.Product = @product_code ");
                // Newest audit entries come first.
                l_strSQL.AppendLine(" Order by SS.AuditID desc ");
                return l_accessor.GetDataTable(l_strSQL.ToString(), arr_parm);
            }
            catch (Exception ex)
            {
                // Only the message text of the caught exception is carried into the new one; the
                // caught exception is not attached as its inner exception.
                throw new Exception("Error in function DB_Get_Spread_Audit_Details_Makerchecker!.." + ex.Message.ToString());
            }
            finally
            {
                l_accessor = null;
                l_strSQL = null;
            }
        }

        /// <summary>
        /// This is used to Reject the pending records for spread which are present in the specialspread table
        /// </summary>
        /// <param name="objupdate"></param>
        /// <param name="l_EntityId"></param>
        /// <param name="strproductCode"></param>
        /// <returns></returns>
        internal bool DB_Reject_status_MakerChecker(SpreadDetails[] objupdate, long l_EntityId, string strproductCode, string strEnableAdvancedSpreadRulesFeature, string strSpecialSpreadBasedOnType, string strValidateAccreditedInvestorStatusDuringDealBooking, string strUseSpecialSpreadForBankStaff, string strUser, string strIPAdd, string strEntityID, string strRULSPR_ShowAdditionalColumn, string strRULSPR_ShowCustDirection, string strRULSPR_HideBidAskSpread)
        {
            IFINIQDBAccess l_accessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
            StringBuilder l_strSQL = new StringBuilder();
            StringBuilder l_strSQL1 = new StringBuilder();
            long l_count = 0;
            DataTable dtbl = new DataTable();
            try
            {
                l_count = 0;
                 // An empty array skips the loop and returns true at once. A null array throws
                 // inside the try and comes back as the wrapped exception.
                 for (l_count = 0; l_count < objupdate.Length; l_count++)
                {
                    SpreadDetails objSpreadDetails = new SpreadDetails();
                    objSpreadDetails = objupdate[l_count];
                    IDbDataParameter[] r_Parm = new IDbDataParameter[5];
                    IDbDataParameter[] r_Parm1 = new IDbDataParameter[2];

                    // The match is exact and case-sensitive. Any other status, such as "rejected",
                    // goes to the continue below and leaves that item untouched.
                    if (objupdate[l_count].Verification_status == "Rejected")
                    {
                        /*After Rejecting first check the previous record is approved at any point of time*/
                        l_strSQL1.Clear();
                        // This finds the status to restore. The inner query takes the highest
                        // SequenceID of the spread's log rows that are not Pending, or 0 when
                        // there are none. The outer query keeps that row only if it is an old-side
                        // row ('O'). When nothing matches, the table is empty.
                        l_strSQL1.AppendLine(" select Verification_Status from " + PELRORIO_DBN.Instance().DCDDBName + "..specialspread_log SPL " + DB_Com_Methods.WNLC() + " WHERE SPL.SequenceID = (SELECT ( COALESCE(MAX(SequenceID),0)) AS 'Cnt' FROM ");
                        l_strSQL1.AppendLine(PELRORIO_DBN.Instance().DCDDBName + "..specialspread_log " + DB_Com_Methods.WNLC() + " WHERE SpreadID = @ColFix AND Verification_Status <> 'Pending' ) AND Old_New_Flag = 'O'  AND  SpreadID = @ColFix");
                        r_Parm1[0] = l_accessor.GetINParameter("@ColFix", objupdate[l_count].ColFix.ToString(), System.Data.DbType.String);
                        string strchkverificationstatus = "";
                        DataTable dtblverificationstatus = l_accessor.GetDataTable(l_strSQL1.ToString(), r_Parm1);
                        // The restored status is chosen here. No row or a blank status becomes
                        // Rejected, and New (in any case) also becomes Rejected, since such a
                        // spread was never verified. Any other earlier status is written back
                        // unchanged. For example, if that old row says Approved, the spread
                        // returns to Approved and not to Rejected.
                        if (dtblverificationstatus.Rows.Count > 0)
                        {
                            strchkverificationstatus = dtblverificationstatus.Rows[0]["Verification_Status"].ToString().Trim();
                        }
                        if (strchkverificationstatus == "")
                        {
                            strchkverificationstatus = "Rejected";
                        }
                        else
                        if (strchkverificationstatus.ToUpper() == "NEW")
                        {
                            strchkverificationstatus = "Rejected";
                        }
                        /*Update the status depend on the previous record verification status*/
                        objupdate[l_count].Verification_status = strchkverificationstatus;
                        l_strSQL1.Clear();
                        // The update touches only the specialspread row whose SpreadID equals the
                        // item's ColFix, and records the checking user and time.
                        l_strSQL1.AppendLine(" update " + PELRORIO_DBN.Instance().DCDDBName + "..specialspread " + DB_Com_Methods.WRLC());
                        l_strSQL1.AppendLine("set Verification_Status = @Verification_Status,CheckedBy = @CheckedBy,CheckedAt = @CheckedAt ");
                        l_strSQL1.AppendLine(" where SpreadID = @SpreadID ");
                        r_Parm[0] = l_accessor.GetINParameter("@Verification_Status", objupdate[l_count].Verification_status, System.Data.DbType.String);
                        r_Parm[1] = l_accessor.GetINParameter("@CheckedBy", strUser, System.Data.DbType.String);
                        // CheckedAt is sent as a string, built from the current PelroRio date and
                        // time.
                        r_Parm[2] = l_accessor.GetINParameter("@CheckedAt", Core_Date.PelroRioDateTime(Core_Date.PelroRioCurrentDateTime().ToString()), System.Data.DbType.String);
                        r_Parm[3] = l_accessor.GetINParameter("@SpreadID", objupdate[l_count].ColFix.ToString(), System.Data.DbType.String);
                    }
                    else
                    {
                        continue;
                    }
                    string strCurrentDateTime = Core_Date.PelroRioDateTime(Core_Date.PelroRioCurrentDateTime().ToString());
                    // Items whose status is not "Rejected" are skipped above. Any false result
                    // ends the whole batch with false, so items already processed stay updated.
                    if (l_accessor.ExecuteSQL(l_strSQL1.ToString(), r_Parm))
                    {
                        l_strSQL1.Clear();
                        IDbDataParameter[] r_Parm2 = new IDbDataParameter[2];
                        // The row is read again after the update so that the audit entry records
                        // the stored values. The filter uses both the spread id and the entity id,
                        // and both are bound as strings.
                        l_strSQL.AppendLine(" SELECT * FROM " + PELRORIO_DBN.Instance().DCDDBName + "..SpecialSpread WITH (NOLOCK)");
                        l_strSQL.AppendLine(" WHERE SpreadID =@I_SpreadID");
                        l_strSQL.AppendLine(" AND Spread_Entity_Id =@l_EntityId");
                        r_Parm2[0] = l_accessor.GetINParameter("@I_SpreadID", objupdate[l_count].ColFix.ToString(), System.Data.DbType.String);
                        r_Parm2[1] = l_accessor.GetINParameter("@l_EntityId", l_EntityId.ToString(), System.Data.DbType.String);
                        dtbl = l_accessor.GetDataTable(l_strSQL.ToString(), r_Parm2);
                        // The audit call gets "N" and "U" with the reloaded row, the submitted
                        // item and the same accessor as the update. A false result stops the loop
                        // for the remaining items.
                        if (DB_AuditTrailSpecialSpread_Log_MakerChecker(strEntityID, "N", dtbl, objSpreadDetails, "U", strSpecialSpreadBasedOnType, strEnableAdvancedSpreadRulesFeature, strValidateAccreditedInvestorStatusDuringDealBooking, strUseSpecialSpreadForBankStaff, strUser, strIPAdd, l_EntityId, strRULSPR_ShowAdditionalColumn, strRULSPR_ShowCustDirection, strRULSPR_HideBidAskSpread, l_accessor))
                        {
                        }
                        else
                        {
                            return false;
                        }

                    }
                    else
                    {
                        return false;
                    }
                }
                // Reached only when every Rejected item was both updated and audited, or when no
                // item was Rejected.
                return true;
            }
            catch (Exception ex)
            {
                // As in the read method, only the original message text is kept, prefixed with
                // this function's name.
                throw new Exception("Error in function DB_Reject_status_MakerChecker!.." + ex.Message.ToString());
            }
            finally
            {
                l_accessor = null;
                l_strSQL = null;
            }
        }
    }
}
