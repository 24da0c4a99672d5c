/*
 * Serves product-master lookups and updates by handing each call to one
 * DB_Provider.DB_ProductMaster instance and turning the DataTables it returns into arrays of
 * data-contract objects through the ToList extension. Read methods all follow one path: fetch a
 * table, map its rows to the contract type, return them as an array. Write and check methods pass
 * their arguments straight through and return the provider's result as is. Every method catches
 * any exception and rethrows it as a FaultException that carries only the innermost exception's
 * message.
 */
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.DCIProductMaster.V47.DataContract;
using System;
using System.Data;
using System.Linq;
using System.ServiceModel;

namespace PelroRio.Services.DCIProductMaster.V47
{
    public class DCIProductMaster : IDCIProductMaster
    {
        /// <summary>
        /// Created along with the service object and used by every method; it is the class's only
        /// state.
        /// </summary>
        private DB_Provider.DB_ProductMaster ODB_ProductMaster = new DB_Provider.DB_ProductMaster();
        public DC_GetProductInformations[] GetProduct_Informations(string EntityID)
        {
            DataTable oDataTable = null;
            // Both branches below run the same conversion, so a null table reaches ToList just as
            // a filled one does, and what comes back then depends on that extension.
            try
            {
                oDataTable = ODB_ProductMaster.DB_GetProduct_Informations(EntityID);
                if (oDataTable != null)
                {
                    var entity_count = oDataTable.Rows.Count;
                    return oDataTable.ToList<DC_GetProductInformations>().ToArray();
                }
                else
                {
                    return oDataTable.ToList<DC_GetProductInformations>().ToArray();
                }
            }
            catch (Exception ex)
            {
                // GetBaseException follows InnerException down to the deepest exception, so a
                // database error wrapped in another exception reaches the client as the database
                // error's text alone, without its type or stack trace.
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Takes no argument and returns the whole table from the provider, mapped row by row to
        /// DC_GetOptionBasedOnTypes.
        /// </summary>
        public DC_GetOptionBasedOnTypes[] GetOptionBasedOnTypes()
        {
            DataTable oDataTable = null;
            try
            {
                oDataTable = ODB_ProductMaster.DB_GetOptionBasedOnTypes();
                if (oDataTable != null)
                {
                    var entity_count = oDataTable.Rows.Count;
                    return oDataTable.ToList<DC_GetOptionBasedOnTypes>().ToArray();
                }
                else
                {
                    return oDataTable.ToList<DC_GetOptionBasedOnTypes>().ToArray();
                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Follows the same fetch, map and fault path as the other lookups, here for settlement
        /// types.
        /// </summary>
        public DC_GetSettlementTypes[] GetSettlementTypes()
        {
            DataTable oDataTable = null;
            try
            {
                oDataTable = ODB_ProductMaster.DB_GetSettlementTypes();
                if (oDataTable != null)
                {
                    var entity_count = oDataTable.Rows.Count;
                    return oDataTable.ToList<DC_GetSettlementTypes>().ToArray();
                }
                else
                {
                    return oDataTable.ToList<DC_GetSettlementTypes>().ToArray();
                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// The id string is passed on unchanged, so its format is whatever the provider's delete
        /// expects; the returned flag is the provider's result.
        /// </summary>
        public bool DeleteProduct_Informations(string ProductIds)
        {
            try
            {
                if (ODB_ProductMaster.DB_DeleteProduct_Informations(ProductIds))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Despite its prefix this is a service method; it returns the provider's integer untouched
        /// and adds only the fault wrapping.
        /// </summary>
        public int DB_CheckDuplicate(string ProductIds, string sProductName, string sProductCode)
        {
            try
            {
                return ODB_ProductMaster.DB_CheckDuplicate(ProductIds, sProductName, sProductCode);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Returns every row the provider yields for application user groups, mapped to
        /// DC_GetApplicationUserGroups.
        /// </summary>
        public DC_GetApplicationUserGroups[] DB_GetApplicationUserGroups()
        {
            DataTable oDataTable = null;
            try
            {
                oDataTable = ODB_ProductMaster.DB_GetApplicationUserGroups();
                if (oDataTable != null)
                {
                    var entity_count = oDataTable.Rows.Count;
                    return oDataTable.ToList<DC_GetApplicationUserGroups>().ToArray();
                }
                else
                {
                    return oDataTable.ToList<DC_GetApplicationUserGroups>().ToArray();
                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// The whole input array goes to the provider in one call; an empty or null array is not
        /// checked here, so its handling rests with the provider.
        /// </summary>
        public bool DB_InsertUpdate_Product_Class(DC_ProductMaster_In[] IProductMasterIn)
        {
            bool bResult = false;
            try
            {
                bResult = ODB_ProductMaster.DB_InsertUpdate_Product_Class(IProductMasterIn);
                if (bResult)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Maps the provider's sub-product code table the same way as the other lookups, faulting
        /// on any error.
        /// </summary>
        public DC_GetSubProductCode[] GetSubProductCode()
        {
            DataTable oDataTable = null;
            try
            {
                oDataTable = ODB_ProductMaster.DB_GetSubProductCode();
                if (oDataTable != null)
                {
                    var entity_count = oDataTable.Rows.Count;
                    return oDataTable.ToList<DC_GetSubProductCode>().ToArray();
                }
                else
                {
                    return oDataTable.ToList<DC_GetSubProductCode>().ToArray();
                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
    }
}
