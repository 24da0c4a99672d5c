/*
 * Declares a WCF contract for promotion codes and their currency pairs. Insert and update take
 * arrays of PromoCodeDetail, and lookups return product, asset-currency and pair arrays. Each
 * write reports only a bool.
 */
namespace PelroRio.Services.PromotionCode
{
    using PelroRio.DataContracts.PromotionCode;
    using System.ServiceModel;

    [ServiceContract]
    public interface IPromotionCode
    {
        [OperationContract(Name = "InsertPromoCode")]
        bool InsertPromoCode(PromoCodeDetail[] strAddQueue);

        [OperationContract(Name="UpdatePromoCode")]
        bool UpdatePromoCode(int id, PromoCodeDetail[] strAddQueue);

        [OperationContract(Name="DisplayPromoCode")]
        PromoCodeDetail[] DisplayPromoCode();

        [OperationContract(Name="DeletePromoCode")]
        bool DeletePromoCode(string Promo_ID);

        [OperationContract(Name="GetProductDetails")]
        ProductDetail[] GetProductDetails(string LoginID);

        [OperationContract(Name = "GetAssetCcy")]
        AssetCcy[] GetAssetCcy(string LoginID);

        [OperationContract(Name="GETCcyPairs")]
        PromotionCodeCurrency[] GETCcyPairs(string strCcyName, int intQueueID);

        /// <summary>
        /// The C# compiler applies the optional arguments at call sites built against this
        /// interface. WCF metadata carries no default, so a generated client must pass them itself.
        /// </summary>
        [OperationContract(Name = "CheckDuplicatePromoCodeCcy")]
        bool CheckDuplicatePromoCodeCcy(string PC_ID, string Ccypair, bool chkONGrp, string I_forAllowedQueue = "");

        [OperationContract(Name = "DeleteUncheckedCcy")]
        bool DeleteUncheckedCcy(string I_UnchkedCcy, string I_QueueID = "", string I_forAllowedQueue = "");

        [OperationContract(Name="SaveCcyDetails")]
        bool SaveCcyDetails(CcyDetail[] CcyInput);
    }
}
