/*
 * Checker approval for one special spread runs as a read, an update, then two audit writes, all
 * through one database accessor. The row is read first by spread ID and entity, so the audit
 * entries see the values from before the update. The update sets the checker fields and, where the
 * table has the column, the verification status. The old-value audit entry must succeed before the
 * new-value entry is written, and both get the same pre-update table.
 */
using DataContracts=PelroRio.DataContracts;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;
using System.Text;
using PelroRio.NDLib.Core.Com;
using System.Data.SqlClient;

namespace PelroRio.Services.RuleSpread.SpecialSpread.DB_Provider
{
    internal partial class DB_Spreads
    {
        /// <summary>
        /// Stamps the checker and check time on one special spread, then writes old and new audit
        /// entries. It returns false when the spread is missing, the update fails or an audit write fails.
        /// </summary>
        internal bool DB_Update_SpecialSpread_MakerChecker(DataContracts.RuleSpread.SpecialSpreadContract.SpreadDetails drproduct, Int64 l_EntityId, string strproductCode, string strEnableAdvancedSpreadRulesFeature, string strSpecialSpreadBasedOnType, string strValidateAccreditedInvestorStatusDuringDealBooking, string strUseSpecialSpreadForBankStaff, string strUser, string strIPAdd, string strEntityID, string strRULSPR_ShowAdditionalColumn, string strRULSPR_ShowCustDirection, string strRULSPR_HideBidAskSpread)
        {
            // The same accessor is passed into both audit calls, so every step here uses it.
            IFINIQDBAccess _objAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
            DataTable dtSpecialSpread = new DataTable("dtSpecialSpread");
            StringBuilder strSQL = new StringBuilder();
            // There are five update parameters. The fifth is bound even when the
            // Verification_status clause is left out of the statement.
            IDbDataParameter[] spSpreadParms = new IDbDataParameter[5];
            IDbDataParameter[] spSpreadParm = new IDbDataParameter[2];

            try
            {
                // The row is read before the update so that dtSpecialSpread keeps the prior values
                // for the audit calls.
                strSQL.AppendLine(" SELECT * FROM " + PELRORIO_DBN.Instance().DCDDBName + "..SpecialSpread WITH (NOLOCK)");
                strSQL.AppendLine(" WHERE SpreadID = @I_SpreadID");
                strSQL.AppendLine(" AND Spread_Entity_Id = @l_EntityId");

                // ColFix carries the spread ID. Both values go in as strings, after gFixSQLString
                // for the ID.
                spSpreadParm[0] = _objAccess.GetINParameter("@I_SpreadID", Core_String.gFixSQLString(drproduct.ColFix), DbType.String);
                spSpreadParm[1] = _objAccess.GetINParameter("@l_EntityId", l_EntityId.ToString(), DbType.String);
                dtSpecialSpread = _objAccess.GetDataTable(strSQL.ToString(), spSpreadParm);

                // When no row matches the ID and entity, nothing is written and the method returns
                // false.
                if (dtSpecialSpread.Rows.Count > 0)
                {
                    strSQL = new StringBuilder();
                    strSQL.AppendLine(" Update " + PELRORIO_DBN.Instance().DCDDBName + "..SpecialSpread WITH (ROWLOCK) Set");
                    strSQL.AppendLine(" CheckedBy = @strUser , ");
                    strSQL.AppendLine(" CheckedAt = @CheckedAt");

                    // A fresh accessor from the factory checks the table schema, so the status is
                    // set only if the column exists.
                    if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).ColumnExists("SpecialSpread", "Verification_status"))
                    {
                        strSQL.AppendLine(" , Verification_status = @Verification_status ");
                    }

                    strSQL.AppendLine(" WHERE SpreadID = @ColFix ");
                    strSQL.AppendLine(" AND Spread_Entity_Id = @l_EntityId");

                    spSpreadParms[0] = _objAccess.GetINParameter("@strUser", strUser, DbType.String);
                    // The check time is the current PelroRio time, turned into a string and back
                    // through PelroRioDateTime, and sent as a string.
                    spSpreadParms[1] = _objAccess.GetINParameter("@CheckedAt", Core_Date.PelroRioDateTime(Core_Date.PelroRioCurrentDateTime().ToString()), DbType.String);
                    spSpreadParms[2] = _objAccess.GetINParameter("@ColFix", Core_String.gFixSQLString(drproduct.ColFix), DbType.String);
                    spSpreadParms[3] = _objAccess.GetINParameter("@l_EntityId", l_EntityId.ToString(), DbType.String);
                    // A null status is stored as an empty string.
                    spSpreadParms[4] = _objAccess.GetINParameter("@Verification_status", Core_String.gFixSQLString(drproduct.Verification_status == null ? "" : drproduct.Verification_status), DbType.String);

                    if (_objAccess.ExecuteSQL(strSQL.ToString(), spSpreadParms))
                    {
                        // The "O" entry is written first. If it fails, the "N" entry is never
                        // attempted, but the update that already ran is not undone here.
                        if (DB_AuditTrailSpecialSpread_Log_MakerChecker(strEntityID, "O", dtSpecialSpread, drproduct, "U", strSpecialSpreadBasedOnType, strEnableAdvancedSpreadRulesFeature, strValidateAccreditedInvestorStatusDuringDealBooking, strUseSpecialSpreadForBankStaff, strUser, strIPAdd, l_EntityId, strRULSPR_ShowAdditionalColumn, strRULSPR_ShowCustDirection, strRULSPR_HideBidAskSpread, _objAccess) == true)
                        {
                            if (DB_AuditTrailSpecialSpread_Log_MakerChecker(strEntityID, "N", dtSpecialSpread, drproduct, "U", strSpecialSpreadBasedOnType, strEnableAdvancedSpreadRulesFeature, strValidateAccreditedInvestorStatusDuringDealBooking, strUseSpecialSpreadForBankStaff, strUser, strIPAdd, l_EntityId, strRULSPR_ShowAdditionalColumn, strRULSPR_ShowCustDirection, strRULSPR_HideBidAskSpread, _objAccess) == false)
                            {
                                return false;
                            }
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
                else
                {
                    return false;
                }
                // This is reached only when the row was found, the update succeeded and both audit
                // writes returned true.
                return true;
            }
            catch (Exception ex)
            {
                // Any exception is rethrown as a new Exception that carries only the original
                // message text, with no inner exception.
                throw new Exception("Error in function DB_Update_SpecialSpread_MakerChecker!.." + ex.Message.ToString());
            }
            finally
            {
                // This runs on every return and on every throw.
                _objAccess = null;
                strSQL = null;
            }
        }
    }
}
