/*
 * Exposes the FX deal merge operations of IFXMerge by forwarding each call to one DB_Merge object
 * that the constructor creates, so all calls on an FXDealMerge share it. Calls that change or
 * check merge state return DB_Merge's boolean as is. The three lookups turn the returned DataTable
 * into an array of data-contract objects, and return null when the table is null or has no rows.
 * An exception from DB_Merge is rethrown as a System.ServiceModel.FaultException that carries only
 * the innermost exception's message.
 */
using PelroRio.Services.Merge.DB_Provider;
using System;
using System.Linq;
using System.Data;
using PelroRio.DataContracts.Merge;
using PelroRio.NDLib.Core;
using PelroRio.NDLib.Core.ExtendedMethods;
using System.Data.SqlClient;
using PelroRio.DataContracts.DealEntry.FX;

namespace PelroRio.Services.Merge
{
    /// <summary>
    /// Every member is an explicit IFXMerge implementation, so callers can reach these methods only
    /// through an IFXMerge reference, not through an FXDealMerge variable.
    /// </summary>
    public class FXDealMerge : IFXMerge
    {
        /// <summary>
        /// Set once in the constructor and never replaced, so every method on this instance works
        /// through the same DB_Merge object.
        /// </summary>
        private DB_Merge objMerge;

        #region "Constructor"
        public FXDealMerge()
        {
            objMerge = new DB_Merge();
        }
        #endregion

        #region "Methods"

        /// <summary>
        /// Passes the deal number, login, button name and token to DB_Merge unchanged and returns
        /// its result.
        /// </summary>
        bool IFXMerge.MoveMergeTransactions(string DealNo, string LoginID, string ButtonName, string TokenID)
        {

            try
            {
                bool Result = false;
                Result = objMerge.MoveMergeTransactions(DealNo, LoginID, ButtonName, TokenID);
                return Result;
            }
            catch (Exception ex)
            {
                // GetBaseException follows the InnerException chain to its end. If a SqlException
                // is wrapped in another exception, the fault carries the SqlException's text, and
                // the outer type and stack trace do not reach the caller.
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        bool IFXMerge.UpdateChildMerge(UpdateChildMergeReq Request)
        {
            try
            {
                return objMerge.UpdateChildMerge(Request);
            }
            catch (Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Passes the child, the parent, the user and the insertion mode straight to DB_Merge; this
        /// class adds no check of its own.
        /// </summary>
        bool IFXMerge.RemoveMergedDealFromParent(string ChildDealNo, string ParentDealNo, string UserId, DealInsertionMode Mode)
        {
            try
            {
                return objMerge.RemoveMergedDealFromParent(ChildDealNo, ParentDealNo, UserId, Mode);
            }
            catch (Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Callers must handle null, because both a null table and a table with zero rows produce
        /// null, never an empty array.
        /// </summary>
        MergePopupResponse[] IFXMerge.Get_DealMergeall_popup(MergePopUpInput MergeInputData)
        {
            DataTable dt = null;
            try
            {
                dt = objMerge.Get_DealMergeall_popup(MergeInputData);

                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        // ToList maps each row to a MergePopupResponse, and ToArray copies the
                        // result into the array that the contract returns.
                        return dt.ToList<MergePopupResponse>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        bool IFXMerge.UpdateParentMerge(UpdateParentMergeInput UpdatedMergeInput)
        {
            try
            {
                return objMerge.UpdateParentMerge(UpdatedMergeInput);
            }
            catch (Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }

        }

        /// <summary>
        /// strVerifiedYN and strMode are passed on unchanged, so their allowed values depend on
        /// DB_Merge.
        /// </summary>
        bool IFXMerge.UpdateParentMerge_VerifyStatus(string strVerifiedBy, string DealNo, string strVerifiedYN, string strMode = null)
        {
            try
            {
                return objMerge.UpdateParentMerge_VerifyStatus(strVerifiedBy, DealNo, strVerifiedYN, strMode);
            }
            catch (Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Returns DB_Merge's boolean for the deal and mode without any further handling.
        /// </summary>
        bool IFXMerge.SaveAndSendMerge(string DealNo, DealInsertionMode Mode)
        {
            try
            {
                bool Result = false;
                Result = objMerge.SaveAndSendMerge(DealNo, Mode);
                return Result;
            }
            catch (Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        bool IFXMerge.VerifyDeal_ForMerge(string MergeVerifyAt, string MergeVerifyBy, string childDealNo, DealInsertionMode Mode)
        {
            try
            {
                bool Result = false;
                Result = objMerge.VerifyDeal_ForMerge(MergeVerifyAt, MergeVerifyBy, childDealNo, Mode);
                return Result;
            }
            catch (Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// DealDetailsDTO is written with its full namespace because PelroRio.DataContracts.FXCash
        /// is not imported at the top of the file.
        /// </summary>
        PelroRio.DataContracts.FXCash.DealDetailsDTO[] PelroRio.Services.Merge.IFXMerge.GetLogDealData(string ChildDealID)
        {
            DataTable dt = null;
            try
            {
                dt = objMerge.GetLogDealData(ChildDealID);

                // Same pattern as the popup lookup: null or zero rows give null, and one or more
                // rows give one DTO per row.
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<PelroRio.DataContracts.FXCash.DealDetailsDTO>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Only the child deal number is sent; DB_Merge decides what the deactivation means.
        /// </summary>
        bool IFXMerge.DeactivateChild(string childDealNo)
        {
            try
            {
                return objMerge.DeactivateChild(childDealNo);
            }
            catch (Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// The interface name differs from the DB_Merge method it calls, Check_MergeDeals, and
        /// strDealNos is passed through as one string, not split here.
        /// </summary>
        bool IFXMerge.CheckDeals(string strDealNos)
        {
            try
            {
                return objMerge.Check_MergeDeals(strDealNos);
            }
            catch (Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// The parent reference deal number is sent to get_Earlytakeup_ReverseDeal_data, and each
        /// returned row becomes one Early_Reverse_Deal_Details.
        /// </summary>
        Early_Reverse_Deal_Details[] IFXMerge.Get_EarlyTakeup_ReverseDeal(string Parent_Ref_DealNo)
        {
            DataTable dt = null;
            try
            {
                dt = objMerge.get_Earlytakeup_ReverseDeal_data(Parent_Ref_DealNo);

                // An empty result gives null rather than an empty array, so callers must test for
                // null before they enumerate.
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<Early_Reverse_Deal_Details>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }
        #endregion
    }
}
