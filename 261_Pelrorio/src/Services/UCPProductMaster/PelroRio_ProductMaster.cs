/*
 * Exposes product master operations as an IProductMaster service by forwarding each call to a
 * DBProductMaster created once per instance in the constructor. Methods that read tables turn the
 * returned DataTable into an array of the matching contract type through the ToList extension, and
 * they return null, not an empty array, when the table has no rows. Methods that write or test
 * return the data layer's bool unchanged. Each operation catches any exception and rethrows it as
 * a FaultException carrying only the innermost exception's message, so clients see that text but
 * not the original type or stack trace.
 */
using PelroRio.DataContracts.UCPProductMaster;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.DB_Provider.UCPProductMaster;
using System;
using System.Data;
using System.ServiceModel;
using System.ServiceModel.Activation;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.UCPProductMaster
{
    public class PelroRio_ProductMaster : IProductMaster
    {
        /// <summary>
        /// This is the only data access object, and every operation goes through it, so it must be
        /// set before any call; the constructor ensures that.
        /// </summary>
        private DBProductMaster ODB;

        public PelroRio_ProductMaster()
        {
            ODB = new DBProductMaster();
        }

        public ActiveProducts[] DB_GetActive_Products()
        {
            DataTable dtTable = null;
            try
            {
                dtTable = ODB.DB_GetActive_Products();

                // Zero rows yields null rather than an empty array, so callers must null-check; a
                // table of three rows gives a three-element array.
                if (dtTable.Rows.Count > 0)
                    return dtTable.ToList<ActiveProducts>().ToArray();
                else
                    return null;
            }
            catch (Exception Ex)
            {
                // GetBaseException follows InnerException to the innermost exception, so a wrapped
                // database error reaches the client under its own message; a null table also lands
                // here, because reading its Rows throws inside the try.
                throw new System.ServiceModel.FaultException(Ex.GetBaseException().Message);
            }
        }
        public EntityDetails[] DB_Get_Entity_Details(string I_strLoginId)
        {
            DataTable dtTable = null;
            try
            {
                dtTable= ODB.DB_Get_Entity_Details(I_strLoginId);

                if (dtTable.Rows.Count > 0)
                    return dtTable.ToList<EntityDetails>().ToArray();
                else
                    return null;
            }
            catch (Exception Ex)
            {
                throw new System.ServiceModel.FaultException(Ex.GetBaseException().Message);
            }
        }

        public EntityProductSelect[] DB_Select_Entity_Product(string I_SelectedEntity)
        {
            DataTable dtTable = null;
            try
            {
                dtTable= ODB.DB_Select_Entity_Product(I_SelectedEntity);

                if (dtTable.Rows.Count > 0)
                    return dtTable.ToList<EntityProductSelect>().ToArray();
                else
                    return null;
            }
            catch (Exception Ex)
            {
                throw new System.ServiceModel.FaultException(Ex.GetBaseException().Message);
            }
        }

        public bool DB_Insert_Entity_Product(Entity_Product_Map[] I_udtEntityProduct, string ip_address, string strUserID, string I_SelectedEId, string I_UpdateId, string I_ProductTag)
        {
            try
            {
                return ODB.DB_Insert_Entity_Product(I_udtEntityProduct, ip_address, strUserID, I_SelectedEId, I_UpdateId, I_ProductTag);
            }
            catch (Exception Ex)
            {
                throw new System.ServiceModel.FaultException(Ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Unlike the other operations, this one takes an IFINIQDBAccess from the caller and hands
        /// it on, so the log write uses that access object; this method neither opens nor disposes
        /// it.
        /// </summary>
        public bool DB_IU_EPM_Log(Entity_Product_Map[] I_EPM_Data, string ip_address, string strUserID, string strIUDType, int i, string I_BandMode, IFINIQDBAccess I_dbConn)
        {
            try
            {
                return ODB.DB_IU_EPM_Log(I_EPM_Data, ip_address, strUserID, strIUDType, i, I_BandMode, I_dbConn);
            }
            catch (Exception Ex)
            {
                throw new System.ServiceModel.FaultException(Ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// flag is forwarded unchanged; how it affects the returned products is decided in
        /// DBProductMaster.
        /// </summary>
        public ProductMasters[] DB_GetProduct_Informations(bool flag)
        {
            DataTable dtTable = null;
            try
            {
                dtTable= ODB.DB_GetProduct_Informations(flag);

                if (dtTable.Rows.Count > 0)
                    return dtTable.ToList<ProductMasters>().ToArray();
                else
                    return null;
            }
            catch (Exception Ex)
            {
                throw new System.ServiceModel.FaultException(Ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// The data layer's bool is returned directly, so a failure while checking surfaces as a
        /// FaultException, not as false.
        /// </summary>
        public bool ProductDocumentType_Column_Exist()
        {
            try
            {
                return ODB.ProductDocumentType_Column_Exist();
            }
            catch (Exception Ex)
            {
                throw new System.ServiceModel.FaultException(Ex.GetBaseException().Message);
            }
        }

        public DataValue[] DB_GetInternalProductClass()
        {
            DataTable dtTable = null;
            try
            {
                dtTable = ODB.DB_GetInternalProductClass();
                if (dtTable.Rows.Count > 0)
                    return dtTable.ToList<DataValue>().ToArray();
                else
                    return null;
            }
            catch (Exception Ex)
            {
                throw new System.ServiceModel.FaultException(Ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// sProductIds is one string passed straight through; nothing here splits, trims or
        /// validates it.
        /// </summary>
        public bool DB_DeleteProduct_Informations(string sProductIds)
        {
            try
            {
                return ODB.DB_DeleteProduct_Informations(sProductIds);
            }
            catch (Exception Ex)
            {
                throw new System.ServiceModel.FaultException(Ex.GetBaseException().Message);
            }
        }

        public bool DB_InsertUpdate_Product_Class(ProductMasters[] I_UdtProduct_Class, string strUserID)
        {
            try
            {
                return ODB.DB_InsertUpdate_Product_Class(I_UdtProduct_Class, strUserID);
            }
            catch (Exception Ex)
            {
                throw new System.ServiceModel.FaultException(Ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// As with the other reads, no rows gives null, so a caller testing for duplicates must
        /// handle null as well as the returned count.
        /// </summary>
        public TotalCount[] DB_CheckDuplicate(string sProductId, string sProductName, string sProductCode)
        {
            DataTable dtTable = null;
            try
            {
                dtTable = ODB.DB_CheckDuplicate(sProductId, sProductName, sProductCode);

                if (dtTable.Rows.Count > 0)
                    return dtTable.ToList<TotalCount>().ToArray();
                else
                    return null;
            }
            catch (Exception Ex)
            {
                throw new System.ServiceModel.FaultException(Ex.GetBaseException().Message);
            }
        }


        public DataValue[] GetApplicationUserGroups()
        {
            try
            {
                DataTable dtTable = ODB.DB_GetApplicationUserGroups();

                if (dtTable.Rows.Count > 0)
                    return dtTable.ToList<DataValue>().ToArray();
                else
                    return null;
            }
            catch (Exception Ex)
            {
                throw new System.ServiceModel.FaultException(Ex.GetBaseException().Message);
            }
        }        
    }
}
