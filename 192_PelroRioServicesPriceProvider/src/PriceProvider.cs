/*
 * Implements IPriceProvider by creating a new DB_priceProvider for each call and passing the
 * arguments through. DataTables that come back are turned into DTO arrays with
 * DataExtendedMethods.ToList. Because each call gets its own instance, no two operations share its
 * SQLData and oConn fields. Most operations wrap errors in PelroRioServiceException, but
 * CheckDuplicate and PriceProviderLog_Rpt rethrow the innermost exception instead.
 */
using System;
using System.Data;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.PriceProvider
{
  public class PriceProvider : IPriceProvider
  {
    /// <summary>
    /// Returns every product class as FieldforProductCode. The data layer rethrows raw exceptions,
    /// so they are wrapped here.
    /// </summary>
    public FieldforProductCode[] GetProductCode()
    {
      DB_priceProvider dbPriceProvider = new DB_priceProvider();
      try
      {
        // Maps the table's columns onto FieldforProductCode by name through DataExtendedMethods.ToList.
        return DataExtendedMethods.ToList<FieldforProductCode>(dbPriceProvider.GetProductCode()).ToArray();
      }
      catch (System.Exception ex)
      {
        throw new PelroRioServiceException(ex);
      }
    }

    public FieldforPriceProvider[] GetPriceProvider()
    {
      DB_priceProvider dbPriceProvider = new DB_priceProvider();
      try
      {
        return DataExtendedMethods.ToList<FieldforPriceProvider>(dbPriceProvider.GetPriceProvider()).ToArray();
      }
      catch (System.Exception ex)
      {
        throw new PelroRioServiceException(ex);
      }
    }

    /// <summary>
    /// Passes the data layer's true or false straight back. False means ExecuteSQL failed and the
    /// whole batch was rolled back.
    /// </summary>
    public bool DB_Insert_PriceDetails(DC_PriceProvider[] PriceValue, string strpriceprovider)
    {
      DB_priceProvider dbPriceProvider = new DB_priceProvider();
      try
      {
        return dbPriceProvider.DB_Insert_PriceDetails(PriceValue, strpriceprovider);
      }
      catch (System.Exception ex)
      {
        throw new PelroRioServiceException(ex);
      }
      finally
      {
        dbPriceProvider = (DB_priceProvider) null;
      }
    }

    public bool DB_Update_PriceDetails(DC_PriceProvider[] PriceValue)
    {
      DB_priceProvider dbPriceProvider = new DB_priceProvider();
      try
      {
        return dbPriceProvider.DB_Update_PriceDetails(PriceValue);
      }
      catch (System.Exception ex)
      {
        throw new PelroRioServiceException(ex);
      }
      finally
      {
        dbPriceProvider = (DB_priceProvider) null;
      }
    }

    /// <summary>
    /// Maps the grid rows onto DC_PriceProvider. The table is disposed in finally, after ToArray
    /// has already produced the result.
    /// </summary>
    public DC_PriceProvider[] Get_GridDataValue(string Entity, string strPriceProvider)
    {
      DataTable data = (DataTable) null;
      DB_priceProvider dbPriceProvider = new DB_priceProvider();
      try
      {
        data = dbPriceProvider.Get_GridDataValue(Entity, strPriceProvider);
        return DataExtendedMethods.ToList<DC_PriceProvider>(data).ToArray();
      }
      catch (System.Exception ex)
      {
        throw new PelroRioServiceException(ex);
      }
      finally
      {
        dbPriceProvider = (DB_priceProvider) null;
        if (data != null)
          data.Dispose();
      }
    }

    /// <summary>
    /// Returns the data layer's result, which follows the last row's delete. Raw exceptions from
    /// that layer are wrapped here.
    /// </summary>
    public bool DB_Delete(DCDelete[] price_details)
    {
      DB_priceProvider dbPriceProvider = new DB_priceProvider();
      try
      {
        return dbPriceProvider.DB_Delete(price_details);
      }
      catch (System.Exception ex)
      {
        throw new PelroRioServiceException(ex);
      }
      finally
      {
        dbPriceProvider = (DB_priceProvider) null;
      }
    }

    /// <summary>
    /// Unlike the other operations, this one rethrows the base exception instead of wrapping it in
    /// PelroRioServiceException.
    /// </summary>
    public bool CheckDuplicate(string EPP_ID, string EPP_Product_ID, string strpriceprovider)
    {
      DB_priceProvider dbPriceProvider = new DB_priceProvider();
      try
      {
        return dbPriceProvider.DB_CheckDuplicate(EPP_ID, EPP_Product_ID, strpriceprovider);
      }
      catch (System.Exception ex)
      {
        throw ex.GetBaseException();
      }
      finally
      {
        dbPriceProvider = (DB_priceProvider) null;
      }
    }

    /// <summary>
    /// Returns null rather than an empty array when no audit rows match, so callers must check for
    /// null. Both the null table and the zero-row case lead to that same null.
    /// </summary>
    public PriceProviderLog_DTO[] PriceProviderLog_Rpt(long I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
    {
      DataTable dataTable = (DataTable) null;
      DB_priceProvider dbPriceProvider = new DB_priceProvider();
      try
      {
        dataTable = dbPriceProvider.DB_priceProvider_Rpt(I_lngEntity, I_strLogin, I_From_Date, I_To_Date, I_blnDateFlag, I_blnInsertFlag, I_blnDeleteFlag, I_blnUpdateOldFlag, I_blnUpdateNewFlag);
        if (dataTable != null)
        {
          if (dataTable.Rows.Count > 0)
            return DataExtendedMethods.ToList<PriceProviderLog_DTO>(dataTable).ToArray();
          else
            return (PriceProviderLog_DTO[]) null;
        }
        else
          return (PriceProviderLog_DTO[]) null;
      }
      catch (System.Exception ex)
      {
        throw ex.GetBaseException();
      }
      finally
      {
        dataTable = (DataTable) null;
      }
    }
  }
}
