/*
 * Exposes the IPromotionCode operations by passing each call to a DB_PromotionCode instance held
 * in a field. Read operations turn the returned DataTable into an array with the ToList extension
 * and return null when the table is null or empty; write operations return the data layer's bool
 * as it is. Any exception is replaced by a FaultException carrying only the innermost exception's
 * message, so callers of the service receive that text.
 */
using System;
using System.Data;
using System.ServiceModel;
using PelroRio.DataContracts.PromotionCode;
using PelroRio.Services.PromotionCode.DB_Provider;
using PelroRio.NDLib.Core.ExtendedMethods;


namespace PelroRio.Services.PromotionCode
{
    /// <summary>
    /// This class provides IPromotionCode implementation.
    /// </summary>
    public class PromotionCode : IPromotionCode
    {
        /// <summary>
        /// One data-layer object per service object; each of its methods clears its accessor after
        /// the call, so this field can serve repeated calls.
        /// </summary>
        DB_PromotionCode oDB = new DB_PromotionCode();

        /// <summary>
        /// These methods are explicit interface implementations, so they are reachable only through
        /// an IPromotionCode reference. The data layer already turns an empty result into null, so
        /// the row count check here is a second guard.
        /// </summary>
        PromoCodeDetail[] IPromotionCode.DisplayPromoCode()
        {
            DataTable dtPromoCodeDetails = null;
            try
            {
                dtPromoCodeDetails = oDB.DisplayPromoCode();
                if ((dtPromoCodeDetails != null))
                {
                    if (dtPromoCodeDetails.Rows.Count > 0)
                    {
                        return (dtPromoCodeDetails.ToList<PromoCodeDetail>()).ToArray();
                    }
                    else { return null; }
                }
                else { return null; }
            }
            catch (Exception Rootex)
            {
                throw new FaultException(Rootex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// LoginID is handed to the data layer, which returns null when the join finds no products.
        /// </summary>
        ProductDetail[] IPromotionCode.GetProductDetails(string LoginID)
        {
            DataTable dtProductDetails = null;
            try
            {
                dtProductDetails = oDB.GetProductDetails(LoginID);
                if ((dtProductDetails != null))
                {
                    if (dtProductDetails.Rows.Count > 0)
                    {
                        return (dtProductDetails.ToList<ProductDetail>()).ToArray();
                    }
                    else { return null; }
                }
                else { return null; }
            }
            catch (Exception Rootex)
            {
                throw new FaultException(Rootex.GetBaseException().Message);
            }
        }

        AssetCcy[] IPromotionCode.GetAssetCcy(string LoginID)
        {
            DataTable dtAssetCcy = null;
            try
            {
                dtAssetCcy = oDB.GetAssetCcy(LoginID);
                if ((dtAssetCcy != null))
                {
                    if (dtAssetCcy.Rows.Count > 0)
                    {
                        return (dtAssetCcy.ToList<AssetCcy>()).ToArray();
                    }
                    else { return null; }
                }
                else { return null; }
            }
            catch (Exception Rootex)
            {
                throw new FaultException(Rootex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// The result holds both the pairs linked to the code and the unlinked CrossDef pairs,
        /// which carry empty PCC_ID and PC_ID.
        /// </summary>
        PromotionCodeCurrency[] IPromotionCode.GETCcyPairs(string strCcyName, int intQueueID)
        {
            DataTable dtCcyPairNames = null;
            try
            {
                dtCcyPairNames = oDB.GETCcyPairs(strCcyName, intQueueID);
                if ((dtCcyPairNames != null))
                {
                    if (dtCcyPairNames.Rows.Count > 0)
                    {
                        return (dtCcyPairNames.ToList<PromotionCodeCurrency>()).ToArray();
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
            catch (Exception Rootex)
            {
                throw new FaultException(Rootex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// The whole array is passed on, though the data layer writes only its first entry; its
        /// commit or rollback decides the result.
        /// </summary>
        bool IPromotionCode.InsertPromoCode(PromoCodeDetail[] strAddQueue)
        {
            try
            {
                return oDB.InsertPromoCode(strAddQueue);
            }
            catch (Exception rootex)
            {
                throw new FaultException(rootex.GetBaseException().Message);
            }
        }

        bool IPromotionCode.UpdatePromoCode(int id, PromoCodeDetail[] strAddQueue)
        {
            try
            {
                return oDB.UpdatePromoCode(id, strAddQueue);
            }
            catch (Exception Rootex)
            {
                throw new FaultException(Rootex.GetBaseException().Message);
            }
        }

        bool IPromotionCode.DeletePromoCode(string Promo_ID)
        {
            try
            {
                return oDB.DeletePromoCode(Promo_ID);
            }
            catch (Exception Rootex)
            {
                throw new FaultException(Rootex.GetBaseException().Message);
            }
        }

        bool IPromotionCode.CheckDuplicatePromoCodeCcy(string PC_ID, string Ccypair, bool chkONGrp, string I_forAllowedQueue)
        {
            try
            {
                return oDB.CheckDuplicatePromoCodeCcy(PC_ID, Ccypair, chkONGrp, I_forAllowedQueue);
            }
            catch (Exception Rootex)
            {
                throw new FaultException(Rootex.GetBaseException().Message);
            }
        }

        bool IPromotionCode.DeleteUncheckedCcy(string I_UnchkedCcy, string I_QueueID, string I_forAllowedQueue)
        {
            try
            {
                return oDB.DeleteUncheckedCcy(I_UnchkedCcy, I_QueueID, I_forAllowedQueue);
            }
            catch (Exception Rootex)
            {
                throw new FaultException(Rootex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// An empty array reaches the data layer, which commits nothing and returns true.
        /// </summary>
        bool IPromotionCode.SaveCcyDetails(CcyDetail[] CcyInput)
        {
            try
            {
                return oDB.SaveCcyDetails(CcyInput);
            }
            catch (Exception Rootex)
            {
                throw new FaultException(Rootex.GetBaseException().Message);
            }
        }
    }

}
