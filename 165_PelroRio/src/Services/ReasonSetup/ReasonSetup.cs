/*
 * Serves the IReasonSetup contract by passing each call to a DB_ReasonSetup instance and shaping
 * its results for the caller. Table results are turned into contract arrays through the ToList
 * extension, while boolean and string results pass straight through. Any exception is rethrown as
 * a FaultException carrying only the innermost exception's message.
 */
using System;
using System.Linq;
//Added For Datatable
using System.Data;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.DB;
using PelroRio.Services.ReasonSetup.DB_Provider;
using PelroRio.DataContracts.ReasonSetup;
using System.ServiceModel;
using System.Web;

namespace PelroRio.Services.ReasonSetup
{
    public class ReasonSetup : IReasonSetup
    {
        #region BackEnd_To_FrontEnd



        /// <summary>
        /// Shared by every method of this service object. The report method replaces it with a new
        /// DB_ReasonSetup, and later calls on the same object use that replacement.
        /// </summary>
        private DB_ReasonSetup oDB = new DB_ReasonSetup();

		DataGridResultDetails[] IReasonSetup.DisplayGridData(string mode)
		{
			DataTable dtDisplayResult = null;
			try
			{
				dtDisplayResult = oDB.DisplayGridData(mode);
				// ToList maps each row to one DataGridResultDetails, and the list is then copied
				// into an array for the contract.
				return dtDisplayResult.ToList<DataGridResultDetails>().ToArray();

			}
			catch (Exception exp)
			{
				// GetBaseException walks to the innermost exception, so the client sees the
				// root-cause message rather than a wrapper's.
				throw new FaultException(exp.GetBaseException().Message);
			}
		}

		bool IReasonSetup.DeleteReason(string mode, string Code)
		{
			try
			{
				bool IsDeleted = oDB.DeleteReason(mode, Code);
				return IsDeleted;
			}
			catch (Exception exp)
			{
				throw new FaultException(exp.GetBaseException().Message);
			}

		}

		bool IReasonSetup.CheckReason(string mode, string CR_Id, string Applicable, string Reason)
		{
			try
			{
				bool returnResult = oDB.CheckReason(mode, CR_Id, Applicable, Reason);
				return returnResult;
			}
			catch (Exception exp)
			{
				throw new FaultException(exp.GetBaseException().Message);
			}
		}

		bool IReasonSetup.InsertUpdateReason(string mode, ReasonSave[] strAddQueue)
		{
			try
			{
				bool returnResult = oDB.InsertUpdateReason(mode, strAddQueue);
				return returnResult;

			}
			catch (Exception exp)
			{
				throw new FaultException(exp.GetBaseException().Message);
			}
		}

		ApplicableReason[] IReasonSetup.FetchApplicableReason()
		{
			DataTable dtDisplayResult = null;
			try
			{
				dtDisplayResult = oDB.FetchApplicableReason();
				// Each applicable-reason row becomes one ApplicableReason in the returned array.
				return dtDisplayResult.ToList<ApplicableReason>().ToArray();
			}
			catch (Exception exp)
			{
				throw new FaultException(exp.GetBaseException().Message);
			}
		}

        #region Maker And Checker
        string IReasonSetup.Verify_Cancellation_reason_Setup(string userId, string CRId)
        {
            try
            {
                // The verification result string from the data layer is returned unchanged.
                return oDB.Verify_Cancellation_reason_Setup(userId, CRId);

            }
            catch (Exception exp)
            {
                throw new FaultException(exp.GetBaseException().Message);
            }

        }

        bool IReasonSetup.Reject_Cancellation_reason_Setup(string userId, string CRId)
        {
            try
            {
                return oDB.Reject_Cancellation_reason_Setup(userId, CRId);

            }
            catch (Exception exp)
            {
                throw new FaultException(exp.GetBaseException().Message);
            }

        }


        bool IReasonSetup.Unverified_InsertUpdateReason(string mode, ReasonSave[] strAddQueue)
        {
            try
            {
                bool returnResult = oDB.Unverified_InsertUpdateReason(mode, strAddQueue);
                return returnResult;

            }
            catch (Exception exp)
            {
                throw new FaultException(exp.GetBaseException().Message);
            }
        }


        DataGridResultDetails[] IReasonSetup.Get_MakerCheckerData(string mode, string EntityId, string ReasonType, string ReasonDescription)
        {
            DataTable dtDisplayResult = null;
            try
            {
                dtDisplayResult = oDB.Get_MakerCheckerData(mode, EntityId, ReasonType, ReasonDescription);
                return dtDisplayResult.ToList<DataGridResultDetails>().ToArray();

            }
            catch (Exception exp)
            {
                throw new FaultException(exp.GetBaseException().Message);
            }
        }

        #endregion

		/// <summary>
		/// Returns report rows for the entity, login and date range, with the flags passed
		/// unchanged to the data layer. A null table and an empty table both return null, so
		/// callers cannot tell "no records" from a failed read.
		/// </summary>
		RptCancellationReasonSetup[] IReasonSetup.Cancellation_Reason_Setup_Rpt(long I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
		{
			DataTable dtResult = null;
			try
			{
				// This empty table is replaced by the data layer's result two lines later and is
				// never read.
				dtResult = new DataTable("CancellationReasonSetup ");
				oDB = new DB_Provider.DB_ReasonSetup();
				dtResult = oDB.DB_Cancellation_Reason_Setup_Rpt(I_lngEntity, I_strLogin, I_From_Date, I_To_Date, I_blnDateFlag, I_blnInsertFlag, I_blnDeleteFlag, I_blnUpdateOldFlag, I_blnUpdateNewFlag);
				if (dtResult != null)
				{
					if (dtResult.Rows.Count > 0)
					{					
						return dtResult.ToList<RptCancellationReasonSetup>().ToArray();
					}
					else
					{
						return null;//For No Records
					}
				}
				else
				{
					return null;//For Error
				}

			}
			catch (Exception exp)
			{
				throw new FaultException(exp.GetBaseException().Message);
			}
			finally
			{
				dtResult = null;
			}
		}

		#endregion

		#region FrontEnd_To_BackEnd

		#endregion
    }
}
