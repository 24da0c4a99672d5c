/*
 * Exposes band lookups and band writes as a service by passing each call to a data-layer object
 * and turning its DataTable results into contract arrays. Most read methods convert rows with
 * ToList and return null when the data layer gives no table. Every failure is rethrown carrying
 * only the innermost exception's message. The batch write asks the data layer whether each band
 * code exists, then picks insert or update from the parameter's ID. The data-layer object is a
 * field shared by all methods of an instance, and Is_BandCode_Mapped_toException replaces it with
 * a new one.
 */
using System;
using System.Data;
using System.Linq;
using System.ServiceModel;
using System.Data.SqlClient;
using System.Security.Permissions;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.DataContracts.Bands;

namespace PelroRio.Services.MaturityBand
{
    public class MaturityBand : IMaturityBand
    {
        /// <summary>
        /// Created once per service instance and used by every method;
        /// Is_BandCode_Mapped_toException overwrites it, so later calls on the same instance use
        /// that newer object.
        /// </summary>
        DB_Provider.DB_MaturityBand.DB_MaturityBand oDB_MaturityBand = new DB_Provider.DB_MaturityBand.DB_MaturityBand();

        public Product_Detail[] Get_ProductList(long EntityID)
        {
            DataTable dtTable = null;            
            try
            {
                dtTable = oDB_MaturityBand.DB_GetProductList(EntityID);
                // A missing table and a table with zero rows both give null, so callers get null
                // rather than an empty array when there are no products.
                if (dtTable != null)
                {
                    if (dtTable.Rows.Count > 0)
                        return dtTable.ToList<Product_Detail>().ToArray();
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                // GetBaseException follows InnerException down to the innermost exception, so only
                // that message reaches the caller, without its type or stack trace.
                throw new FaultException(ex.GetBaseException().Message);
            }          
        }

        public BandDelta_Table[] Get_BandDelta_Table(long EntityID, string Product, string strUseProductBasedDeltalTier)
        {
            DataTable dtTable = null;
            try
            {
                dtTable = oDB_MaturityBand.DB_GetAllBandInfo(EntityID, Product, strUseProductBasedDeltalTier);

                // Unlike in Get_ProductList, a table with zero rows passes this check and gives an
                // empty array; only a missing table gives null.
                if (dtTable != null)
                {
                    return dtTable.ToList<BandDelta_Table>().ToArray();
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        public BandMaturity_Table[] Get_BandMaturity_Table(long I_entityID, string strProduct, string strUseProductBasedMaturityTier)
        {
            DataTable dtTable = null;
            try
            {
                dtTable = oDB_MaturityBand.DB_GetAllBandInfo1(I_entityID, strProduct, strUseProductBasedMaturityTier);

                if (dtTable != null)
                {
                    return dtTable.ToList<BandMaturity_Table>().ToArray();
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        public BandNotional_Table[] Get_BandNotional_Table(long I_entityID, string strProduct, string strUseProductBasedNotionalTier)
        {
            DataTable dtTable = null;
            try
            {
                dtTable = oDB_MaturityBand.DB_GetAllBandInfo2(I_entityID, strProduct, strUseProductBasedNotionalTier);
                if (dtTable != null)
                {
                    return dtTable.ToList<BandNotional_Table>().ToArray();
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                // Failures here come back as a plain Exception with the base message, not as a
                // FaultException as in most methods of this class.
                throw new Exception(ex.GetBaseException().Message);
            }
        }

        public Asset_code[] Get_Asset_Pair()
        {
            try
            {
                // The data layer's result is converted directly, without the null and row-count
                // checks that the other read methods make.
                return oDB_MaturityBand.FillAssetsCodeControl().ToList<Asset_code>().ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Returns true when at least one data-layer insert or update reports success. All three
        /// switch cases run the same steps and differ only in the BandMode they pass on. An empty
        /// array, or a BandMode that matches no case, writes nothing and returns false. A null
        /// array fails on Length and comes back as a FaultException.
        /// </summary>
        public bool Insert_Update_ALL_Band_Data(Band_Parameter[] oBand_Parameter, PelroRio_BandType.BandType BandMode, string strI_Band_Entity, string strUseProductBasedMaturityTier, string strProduct, string strUseProductBasedNotionalTier)
        {
            try
            {
                bool IsRowEffected = false;

                // Elements are handled in array order, and writes already made for earlier
                // elements stay in place when a later element ends the loop.
                for (int i = 0; i <= oBand_Parameter.Length - 1; i++)         
                {
                    switch (BandMode)
                    {
                        case PelroRio_BandType.BandType.BandMaturity:
                            // If a band code exists, the whole call ends at once with false. For
                            // example, with three bands where the first two are written and the
                            // third exists, the result is false even though two writes have
                            // already happened. Every case passes the maturity-tier flag to this
                            // check, including the notional and delta cases.
                            if (oDB_MaturityBand.Is_BandCode_Exist(oBand_Parameter[i], BandMode, strI_Band_Entity, strUseProductBasedMaturityTier))
                            {
                                return false;
                            }
                            else if (oBand_Parameter[i].ID == "")
                            {
                                // Reached only when the code does not exist and ID is exactly "",
                                // so the band is inserted. The product is upper-cased and trimmed
                                // first, so " fx " is sent as "FX"; a null product throws here and
                                // is reported as a fault.
                                if (oDB_MaturityBand.DB_Insert_Update_Delete_ALLBand_Data(PelroRio_Options.Insert_Update.Insert, oBand_Parameter[i], BandMode, strI_Band_Entity, strUseProductBasedMaturityTier, (strProduct.ToString().ToUpper().Trim()), strUseProductBasedNotionalTier))
                                    IsRowEffected = true;
                            }
                            else
                            {
                                // Any other ID, null included, leads to an update instead of an
                                // insert.
                                if (oDB_MaturityBand.DB_Insert_Update_Delete_ALLBand_Data(PelroRio_Options.Insert_Update.Update, oBand_Parameter[i], BandMode, strI_Band_Entity, strUseProductBasedMaturityTier, (strProduct.ToString().ToUpper().Trim()), strUseProductBasedNotionalTier))
                                    IsRowEffected = true;
                            }

                            break;
                        case PelroRio_BandType.BandType.BandNotional:
                            // Same steps as the maturity case; only the BandMode that reaches the
                            // data layer differs.
                            if (oDB_MaturityBand.Is_BandCode_Exist(oBand_Parameter[i], BandMode, strI_Band_Entity, strUseProductBasedMaturityTier))
                            {
                                return false;
                            }
                            else if (oBand_Parameter[i].ID == "")
                            {
                                if (oDB_MaturityBand.DB_Insert_Update_Delete_ALLBand_Data(PelroRio_Options.Insert_Update.Insert, oBand_Parameter[i], BandMode, strI_Band_Entity, strUseProductBasedMaturityTier, (strProduct.ToString().ToUpper().Trim()), strUseProductBasedNotionalTier))
                                    IsRowEffected = true;
                            }
                            else
                            {
                                if (oDB_MaturityBand.DB_Insert_Update_Delete_ALLBand_Data(PelroRio_Options.Insert_Update.Update, oBand_Parameter[i], BandMode, strI_Band_Entity, strUseProductBasedMaturityTier, (strProduct.ToString().ToUpper().Trim()), strUseProductBasedNotionalTier))
                                    IsRowEffected = true;
                            }

                            break;
                        case PelroRio_BandType.BandType.BandDelta:
                            if (oDB_MaturityBand.Is_BandCode_Exist(oBand_Parameter[i], BandMode, strI_Band_Entity, strUseProductBasedMaturityTier))
                            {
                                return false;
                            }
                            else if (oBand_Parameter[i].ID == "")
                            {
                                if (oDB_MaturityBand.DB_Insert_Update_Delete_ALLBand_Data(PelroRio_Options.Insert_Update.Insert, oBand_Parameter[i], BandMode, strI_Band_Entity, strUseProductBasedMaturityTier, (strProduct.ToString().ToUpper().Trim()), strUseProductBasedNotionalTier))
                                    IsRowEffected = true;
                            }
                            else
                            {
                                if (oDB_MaturityBand.DB_Insert_Update_Delete_ALLBand_Data(PelroRio_Options.Insert_Update.Update, oBand_Parameter[i], BandMode, strI_Band_Entity, strUseProductBasedMaturityTier, (strProduct.ToString().ToUpper().Trim()), strUseProductBasedNotionalTier))
                                    IsRowEffected = true;
                            }

                            break;
                    }
                }
                // True if the insert or update for any element returned true, even when the writes
                // for other elements returned false.
                return IsRowEffected;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        public bool Delete_Band_Data(PelroRio_BandType.BandType BandType, Band_Parameter stuctAllDeltaBand_Struct)
        {
            try
            {
                // Returns whatever the data layer's Delete_Band_Data reports.
                if (oDB_MaturityBand.Delete_Band_Data(BandType, stuctAllDeltaBand_Struct))
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        public bool Is_BandCode_Mapped_toException(PelroRio_BandType.BandType BandType, string BandCode, string EntityID, string Product)
        {
            try
            {
                // Replaces the shared field with a new data-layer object, which then also serves
                // every later call on this instance.
                oDB_MaturityBand = new DB_Provider.DB_MaturityBand.DB_MaturityBand();
                DataTable dtTable = oDB_MaturityBand.IS_Product_Mapping_Exist_In_Exception(BandType, BandCode, EntityID, Product);
                // Any matching row gives true; a null table throws on Rows and comes back as a
                // FaultException.
                if (dtTable.Rows.Count > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        public Denomination_Maturity[] GetDenomination_Maturity_Data(string strDataType)
        {
            DataTable dtTable = null;
            try
            {
                dtTable = oDB_MaturityBand.DB_GetDenomination_Maturity_Data(strDataType);
                if (dtTable != null)
                {
                    // As in Get_ProductList, a missing table and an empty table both give null.
                    if (dtTable.Rows.Count > 0)
                        return dtTable.ToList<Denomination_Maturity>().ToArray();
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                // As in Get_BandNotional_Table, failures are rethrown as a plain Exception with
                // only the base message.
                throw new Exception(ex.GetBaseException().Message);
            }
        }
    }
}
