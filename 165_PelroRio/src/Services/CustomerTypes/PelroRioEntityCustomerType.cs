/*
 * Exposes customer-type data operations by passing each call straight to one
 * DB_Provider.PelroRio_Customer_Type instance and returning its result. The two read methods turn
 * the returned DataTable into an array of data-contract rows, or null when there is nothing to
 * convert. Every method catches any exception and rethrows it as a FaultException carrying only
 * the innermost exception's message, so a WCF client receives it as a fault.
 */
using System;
using System.Data;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Linq;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace PelroRio.Services.CustomerTypes
{
    public class PelroRioEntityCustomerType : IPelroRioEntityCustomerType
    {

        /// <summary>
        /// Created once in the constructor and shared by all methods, so every call on this object
        /// goes through the same provider instance.
        /// </summary>
        private DB_Provider.PelroRio_Customer_Type ODB;

        public PelroRioEntityCustomerType()
        {
            ODB = new DB_Provider.PelroRio_Customer_Type();
        }


        public DataContracts.EntityMapping.FX.CustomerType_DB_Get_Customer_Type_Data[]
                DB_Get_Customer_Type_Data(int I_Entity_Id, string  strEntityName)
            {
                DataTable DT = null;
                try
                {
                   
                    DT = ODB.DB_Get_Customer_Type_Data(I_Entity_Id, strEntityName);

                    // A null table and a table with zero rows both produce null, so callers get
                    // null rather than an empty array.
                    if (DT != null)
                    {
                        if (DT.Rows.Count > 0)
                        {
                            // Each row is mapped to the contract type by the ToList extension,
                            // then copied into an array for the service contract.
                            return DT.ToList<DataContracts.EntityMapping.FX.CustomerType_DB_Get_Customer_Type_Data>().ToArray();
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
                    // GetBaseException follows the InnerException chain to the innermost
                    // exception, so outer messages and stack traces are dropped. WCF sends a
                    // FaultException to the client as a fault instead of hiding the error.
                    throw new FaultException(ex.GetBaseException().Message);
                }

            }


            /// <summary>
            /// Hands all five arguments to the provider unchanged; the user id and IP address are
            /// not checked here.
            /// </summary>
            public void DB_InsertUpdateDelete_Event_CustomerType(DataContracts.EntityMaster.AppMode I_AppMode, DataContracts.EntityMapping.FX.CustomerType  I_udtCustomer_Type, 
                DataContracts.EntityMapping.FX.CustomerType_StrUseDynamicCustomer CustomerType_StrUseDynamicCustomer, string strUserID, string ip_address)
            {
                try
                {
                    ODB.DB_InsertUpdateDelete_Event_CustomerType(I_AppMode, I_udtCustomer_Type, CustomerType_StrUseDynamicCustomer, strUserID, ip_address);
                }
                catch (Exception ex)
                {                  
                    throw new FaultException(ex.GetBaseException().Message);
                }
            }


            public bool DB_IsValueExist(DataContracts.EntityMapping.FX.CustomerType I_udtCustomer_Type)
            {
                    try
                    {
                        return ODB.DB_IsValueExist(I_udtCustomer_Type);
                    }
                    catch (Exception ex)
                    {
                        throw new FaultException(ex.GetBaseException().Message);
                    }
            }


            /// <summary>
            /// Takes a CustomerDetails object rather than a CustomerType, matching the provider's
            /// signature.
            /// </summary>
            public bool DB_IsValidForDelete(DataContracts.EntityMapping.FX.CustomerDetails I_udtCustomer_Type)
            {
                try
                {
                    return ODB.DB_IsValidForDelete(I_udtCustomer_Type);
                }
                catch (Exception ex)
                {
                    throw new FaultException(ex.GetBaseException().Message);
                }
            }

        public DataContracts.EntityMapping.FX.CustomerType_DB_Get_Entity[] DB_Get_Entity(string strEntityName, string strCSV_MappedEntities)
        {
            DataTable DT = null;
            try
            {

                // The CSV string is passed through as one value and is not split or checked here.
                DT = ODB.DB_Get_Entity(strEntityName,   strCSV_MappedEntities); 

                if (DT != null)
                {
                    // Same rule as above: a missing or empty table yields null.
                    if (DT.Rows.Count > 0)
                    {
                        return DT.ToList<DataContracts.EntityMapping.FX.CustomerType_DB_Get_Entity>().ToArray();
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
                throw new FaultException(ex.GetBaseException().Message);
            }

        }

    }
}
