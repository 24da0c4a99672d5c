/*
 * Exposes customer ID format lookups, validation checks and one combined insert/update/delete to
 * service callers by forwarding each call to a single data-layer object created with the service.
 * Query methods turn the returned DataTable into a typed array, or null when there is nothing to
 * return. The boolean checks and the write method pass the data layer's result straight through.
 * Every method converts a failure into a FaultException.
 */
using System;
using System.Data;
using PelroRio.DataContracts.EntityMaster;
using System.Linq;
using System.ServiceModel;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.CustomerIDFormats.DB_Provider;
using PelroRio.DataContracts.EntityMapping.FX;

namespace PelroRio.Services.CustomerIDFormats
{
    /// <summary>
    /// Service facade over PelroRio_DB_Customer_Id_Format; like the entity language service, errors
    /// reach callers as FaultExceptions with the innermost message.
    /// </summary>
    public class PelrorioEntityCustomerId : IPelrorioEntityCustomerId
    {
        /// <summary>
        /// A single data-layer instance is created in the constructor and shared by every method,
        /// so all calls on one service object go through the same PelroRio_DB_Customer_Id_Format.
        /// </summary>
        private PelroRio_DB_Customer_Id_Format ODB;
        public PelrorioEntityCustomerId()
        {
            ODB = new PelroRio_DB_Customer_Id_Format();

        }

        /// <summary>
        /// Returns null, never an empty array, both when the data layer yields no table and when
        /// the table has zero rows. Otherwise the ToList extension maps the rows to
        /// CustomerID_DB_Get_Customer_Id_Format_Data elements.
        /// </summary>
        public CustomerID_DB_Get_Customer_Id_Format_Data[] DB_Get_Customer_Id_Format_Data(string I_Entity_Id)
        {
            DataTable dt = null;
            try
            {
                dt = ODB.DB_Get_Customer_Id_Format_Data(I_Entity_Id);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<CustomerID_DB_Get_Customer_Id_Format_Data>().ToArray();
                    }
                    return null;
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }


        /// <summary>
        /// Follows the same null-for-empty contract as DB_Get_Customer_Id_Format_Data. EntityName
        /// and CSV_MappedEntities are handed to the data layer unchanged, so no splitting or
        /// checking of the comma-separated list happens here.
        /// </summary>
        public CustomerID_DB_Get_Entity[] DB_Get_Entity(string EntityName, string CSV_MappedEntities)
        {
            DataTable dt = null;
            try
            {
                dt = ODB.DB_Get_Entity(EntityName, CSV_MappedEntities);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<CustomerID_DB_Get_Entity>().ToArray();
                    }
                    return null;
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Takes only the mapped-entities list and maps the rows to CustomerID_DB_Get_Code. A
        /// missing table or a table with no rows gives null.
        /// </summary>
        public CustomerID_DB_Get_Code[] DB_Get_Doc_Code(string CSV_MappedEntities)
        {
            DataTable dt = null;
            try
            {
                dt = ODB.DB_Get_Doc_Code(CSV_MappedEntities);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<CustomerID_DB_Get_Code>().ToArray();
                    }
                    return null;
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// The data layer's boolean is returned unchanged. I_AppMode is forwarded alongside the
        /// format object.
        /// </summary>
        public bool DB_IsValueExist(AppMode I_AppMode, CustomerIDFormat I_udtCustomer_Id_Format)
        {

            try
            {
                return ODB.DB_IsValueExist(I_AppMode, I_udtCustomer_Id_Format);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        public bool DB_IsValidForDelete(CustomerIDFormat I_udtCustomer_Id_Format)
        {

            try
            {
                return ODB.DB_IsValidForDelete(I_udtCustomer_Id_Format);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Returns nothing, so a caller learns of success only because no FaultException is thrown.
        /// I_AppMode, UserID and ipAddress are forwarded as given.
        /// </summary>
        public void DB_InsertUpdateDelete_Customer_Id_Format_Data(AppMode I_AppMode, CustomerIDFormat I_udtCustomer_Id_Format, string UserID, string ipAddress)
        {
            try
            {
                ODB.DB_InsertUpdateDelete_Customer_Id_Format_Data(I_AppMode, I_udtCustomer_Id_Format, UserID, ipAddress);
                
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }


    }
}
