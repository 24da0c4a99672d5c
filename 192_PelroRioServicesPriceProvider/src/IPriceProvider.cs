/*
 * WCF service contract for price-provider maintenance. It covers lookups of product classes and
 * active providers, inserting, updating and deleting entity product settings, the duplicate check,
 * the grid listing and the audit-log report. PriceProvider implements each operation by delegating
 * to DB_priceProvider.
 */
using System.ServiceModel;

namespace PelroRio.Services.PriceProvider
{
  [ServiceContract]
  public interface IPriceProvider
  {
    [OperationContract]
    FieldforProductCode[] GetProductCode();

    [OperationContract]
    FieldforPriceProvider[] GetPriceProvider();

    [OperationContract]
    bool DB_Insert_PriceDetails(DC_PriceProvider[] PriceValue, string strpriceprovider);

    [OperationContract]
    bool DB_Update_PriceDetails(DC_PriceProvider[] PriceValue);

    [OperationContract]
    DC_PriceProvider[] Get_GridDataValue(string Entity, string strPriceProvider);

    [OperationContract]
    bool DB_Delete(DCDelete[] price_details);

    /// <summary>
    /// Returns true when saving would repeat the product for that provider under a different
    /// EPP_ID.
    /// </summary>
    [OperationContract]
    bool CheckDuplicate(string EPP_ID, string EPP_Product_ID, string strpriceprovider);

    [OperationContract]
    PriceProviderLog_DTO[] PriceProviderLog_Rpt(long I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag);
  }
}
