/*
 * Deletes the special spread rows that match a spread ID and entity ID, then writes an audit trail
 * entry for the deletion. The matching rows are read first so the audit call can get the values as
 * they were before the delete. The method returns true only when both the delete and the audit log
 * report success.
 */
using System;
using System.Data;
using System.Security.Cryptography;
using System.Text;

using PelroRio.DataContracts;
using PelroRio.SVCLib.Core.DB;
using DC = PelroRio.DataContracts;
using System.ServiceModel;
using System.Collections.Concurrent;


namespace PelroRio.Services.RuleSpread.SpecialSpread.DB_Provider
{
	internal partial class DB_Spreads
	{
		#region MakerChecker : DELETE

		internal bool DB_Delete_SpecialSpread_MakerChecker(int I_SpreadID, Int64 l_EntityId, DC.RuleSpread.SpecialSpreadContract.SpreadDetails drproduct, String strUser, String strIPAdd, String strSpecialSpreadBasedOnType, string strEnableAdvancedSpreadRulesFeature, string strValidateAccreditedInvestorStatusDuringDealBooking, string strUseSpecialSpreadForBankStaff,
string strRULSPR_ShowAdditionalColumn, string strRULSPR_ShowCustDirection, string strRULSPR_HideBidAskSpread)
		{
			StringBuilder sqlSelectBuilder = new StringBuilder();
			DataTable dtspread = new DataTable("dtspread");
			IFINIQDBAccess dbAccessor = null;
			DataTable dt = new DataTable();
			IDbDataParameter[] dbParams = new IDbDataParameter[2];

			try
			{
				// The accessor was just set to null, so a new one is always created for the DCD
				// database.
				if (dbAccessor == null)
				{
					dbAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
				}

				// The rows are captured before the DELETE runs, since the audit call further down
				// needs the old values.
				sqlSelectBuilder.AppendLine(" SELECT * FROM " + PELRORIO_DBN.Instance().DCDDBName + "..SpecialSpread WITH (NOLOCK)");
				sqlSelectBuilder.AppendLine(" WHERE SpreadID =@I_SpreadID");
				sqlSelectBuilder.AppendLine(" AND Spread_Entity_Id =@l_EntityId");

				// Both IDs are converted to text and bound as string parameters, not numeric ones.
				dbParams[0] = dbAccessor.GetINParameter("@I_SpreadID", I_SpreadID.ToString(), DbType.String);
				dbParams[1] = dbAccessor.GetINParameter("@l_EntityId", l_EntityId.ToString(), DbType.String);

				dt = dbAccessor.GetDataTable(sqlSelectBuilder.ToString(), dbParams);

				//  Done Selection ====================================

				//  Delete Entry
				sqlSelectBuilder = new StringBuilder();
				// A new parameter array is built for the DELETE instead of reusing the one bound
				// to the SELECT.
				dbParams = new IDbDataParameter[2];
				sqlSelectBuilder.AppendLine("DELETE FROM " + PELRORIO_DBN.Instance().DCDDBName + "..SpecialSpread  WHERE Spread_Entity_Id = @l_EntityId AND SpreadID = @I_SpreadID  ");


				dbParams[0] = dbAccessor.GetINParameter("@I_SpreadID", I_SpreadID.ToString(), DbType.String);
				dbParams[1] = dbAccessor.GetINParameter("@l_EntityId", l_EntityId.ToString(), DbType.String);

				if (dbAccessor.ExecuteSQL(sqlSelectBuilder.ToString(), dbParams) == true)
				{
                    // The snapshot table from before the delete is passed along with the "D"
                    // action code and the request's feature flags.
                    if (DB_AuditTrailSpecialSpread_Log_MakerChecker("123", "O", dt, drproduct, "D", strSpecialSpreadBasedOnType, strEnableAdvancedSpreadRulesFeature, strValidateAccreditedInvestorStatusDuringDealBooking, strUseSpecialSpreadForBankStaff, strUser, strIPAdd, l_EntityId, strRULSPR_ShowAdditionalColumn, strRULSPR_ShowCustDirection, strRULSPR_HideBidAskSpread, null) == true)
					{
						//  Finally return result
						return true;
					}
					else
					{
						// The delete has already run at this point, and this method does not
						// reverse it.
						return false;
					}
				}
				else
				{
					return false;
				}
			}
			catch (Exception ex)
			{
				// Only the inner exception's message text is carried into the new exception, with
				// a prefix naming this method.
				throw new Exception("Error in function DB_Delete_SpecialSpread_MakerChecker!.." + ex.Message.ToString());
			}
		}

		#endregion MakerChecker : DELETE
	}
}
