/*
 * Product master service that delegates to one DBProductMaster created in the constructor. Each
 * method either returns the data layer's bool unchanged or maps its DataTable onto a contract
 * array with ToList. An empty table gives null rather than an empty array. Every method turns any
 * exception into a FaultException holding only the base exception's message. Rows is read without
 * a null check, so a null table from the data layer also reaches the client as such a fault.
 */
using System;
using System.Data;
using System.Linq;
using System.ServiceModel;
using PelroRio.SVCLib.Core.DB;
using PelroRio.DataContracts.ProductMaster;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Service.ProductMaster;
using PelroRio.Services.DB_Provider.ProductMaster;

// Aliases
using DBN = PelroRio.SVCLib.Core.DB.DBN;
using IFINIQDBAccess = PelroRio.SVCLib.Core.DB.IFINIQDBAccess;
using PELRORIO_DBN = PelroRio.SVCLib.Core.DB.PELRORIO_DBN;
using PELRORIO_DB_FACTORY = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY;

namespace PelroRio.Services.ProductMaster
{
    public class PelroRio_ProductMaster : IProductMaster
    {
        /// <summary>
        /// Created once in the constructor and shared by every method of this instance.
        /// </summary>
        private DBProductMaster ODB;

        public PelroRio_ProductMaster()
        {
            ODB = new DBProductMaster();
        }
        #region GetEntity_ProductMasters
        /// <summary>
        /// Returns the active products as ActiveProducts rows, or null when the table is empty.
        /// </summary>
        public ActiveProducts[] DB_GetActive_Products()
        {

            DataTable oDTable = null;
            try
            {
                oDTable = ODB.DB_GetActive_Products();
                if (oDTable.Rows.Count > 0)
                {
                    return oDTable.ToList<ActiveProducts>().ToArray();
                }
                else
                {
                    return null;
                }

            }
            catch (Exception exception)
            {
                throw new FaultException(exception.GetBaseException().Message);
            }


        }
        /// <summary>
        /// Passes the login ID through unchanged and maps the resulting rows onto EntityDetails. No
        /// rows gives null.
        /// </summary>
        public EntityDetails[] DB_Get_Entity_Details(string I_strLoginId)
        {

            DataTable oDTable = null;
            try
            {
                oDTable = ODB.DB_Get_Entity_Details(I_strLoginId);
                if (oDTable.Rows.Count > 0)
                {
                    return oDTable.ToList<EntityDetails>().ToArray();
                }
                else
                {
                    return null;
                }

            }
            catch (Exception exception)
            {
                throw new FaultException(exception.GetBaseException().Message);
            }


        }

        /// <summary>
        /// Returns the product selection rows for the selected entity as EntityProductSelect, or
        /// null when there are none.
        /// </summary>
        public EntityProductSelect[] DB_Select_Entity_Product(string I_SelectedEntity)
        {
            DataTable oDTable = null;
            try
            {
                oDTable = ODB.DB_Select_Entity_Product(I_SelectedEntity);
                if (oDTable.Rows.Count > 0)
                {
                    return oDTable.ToList<EntityProductSelect>().ToArray();
                }
                else
                {
                    return null;
                }


            }
            catch (Exception exception)
            {
                throw new FaultException(exception.GetBaseException().Message);
            }


        }

        /// <summary>
        /// Passes all six arguments through unchanged and returns the data layer's result. Only an
        /// exception produces a fault.
        /// </summary>
        public bool DB_Insert_Entity_Product(Entity_Product_Map[] I_udtEntityProduct, string ip_address, string strUserID, string I_SelectedEId, string I_UpdateId, string I_ProductTag)
        {
            try
            {
                return ODB.DB_Insert_Entity_Product(I_udtEntityProduct, ip_address, strUserID, I_SelectedEId, I_UpdateId, I_ProductTag);
            }
            catch (Exception exception)
            {
                throw new FaultException(exception.GetBaseException().Message);
            }


        }

        /// <summary>
        /// Forwards the caller's IFINIQDBAccess to the data layer as given, so the log write runs
        /// on whatever accessor the caller supplies.
        /// </summary>
        public bool DB_IU_EPM_Log(Entity_Product_Map[] I_EPM_Data, string ip_address, string strUserID, string strIUDType, int i, string I_BandMode, IFINIQDBAccess I_dbConn)
        {
            try
            {
                return ODB.DB_IU_EPM_Log(I_EPM_Data, ip_address, strUserID, strIUDType, i, I_BandMode, I_dbConn);
            }
            catch (Exception exception)
            {
                throw new FaultException(exception.GetBaseException().Message);
            }



        }


        #endregion

        #region Amendment_ProductMaster
        /// <summary>
        /// flag is forwarded unchanged, and the returned rows are mapped onto ProductMasters. An
        /// empty table gives null.
        /// </summary>
        public ProductMasters[] DB_GetProduct_Informations(bool flag)
        {
            DataTable oDTable = null;
            try
            {
                oDTable = ODB.DB_GetProduct_Informations(flag);
                if (oDTable.Rows.Count > 0)
                {
                    return oDTable.ToList<ProductMasters>().ToArray();
                }
                else
                {
                    return null;
                }

            }
            catch (Exception exception)
            {
                throw new FaultException(exception.GetBaseException().Message);
            }


        }

        /// <summary>
        /// Returns the data layer's answer about the ProductDocumentType column as is.
        /// </summary>
        public bool ProductDocumentType_Column_Exist()
        {
            try
            {
                return ODB.ProductDocumentType_Column_Exist();
            }
            catch (Exception exception)
            {
                throw new FaultException(exception.GetBaseException().Message);
            }


        }


        /// <summary>
        /// Maps the internal product class rows onto DataValue, with null for an empty table.
        /// </summary>
        public DataValue[] DB_GetInternalProductClass()
        {
            DataTable oDTable = null;
            try
            {
                oDTable = ODB.DB_GetInternalProductClass();
                if (oDTable.Rows.Count > 0)
                {
                    return oDTable.ToList<DataValue>().ToArray();
                }
                else
                {
                    return null;
                }

            }
            catch (Exception exception)
            {
                throw new FaultException(exception.GetBaseException().Message);
            }


        }
        /// <summary>
        /// sProductIds is handed to the data layer as one string. How it is split or matched is
        /// left to DBProductMaster.
        /// </summary>
        public bool DB_DeleteProduct_Informations(string sProductIds)
        {
            try
            {
                return ODB.DB_DeleteProduct_Informations(sProductIds);
            }
            catch (Exception exception)
            {
                throw new FaultException(exception.GetBaseException().Message);
            }


        }

        /// <summary>
        /// Passes the array and user ID through unchanged and returns the data layer's bool.
        /// </summary>
        public bool DB_InsertUpdate_Product_Class(ProductMasters[] I_UdtProduct_Class, string strUserID)
        {
            try
            {
                return ODB.DB_InsertUpdate_Product_Class(I_UdtProduct_Class, strUserID);
            }
            catch (Exception exception)
            {
                throw new FaultException(exception.GetBaseException().Message);
            }


        }
        /// <summary>
        /// Returns the data layer's duplicate-check rows for the given ID, name and code as
        /// TotalCount entries, or null when no rows come back.
        /// </summary>
        public TotalCount[] DB_CheckDuplicate(string sProductId,string sProductName,string sProductCode)
        {
            DataTable oDTable = null;
            try
            {
                oDTable = ODB.DB_CheckDuplicate(sProductId, sProductName, sProductCode);
                if (oDTable.Rows.Count > 0)
                {
                    return oDTable.ToList<TotalCount>().ToArray();
                }
                else
                {
                    return null;
                }

            }
            catch (Exception exception)
            {
                throw new FaultException(exception.GetBaseException().Message);
            }


        }

        #endregion
    }
}
