/*
 * Implements the WCF contract by delegating each operation to one DBInternalFixMapping created in
 * the constructor. Table results are turned into contract arrays with the ToList extension
 * followed by ToArray, except three operations that return the DataTable as is. Every operation
 * catches any exception and throws a FaultException carrying only the innermost exception's
 * message, so clients get the database error text without its type or stack. The provider resets
 * its accessor after each call, so no connection is carried between operations.
 */
using System;
using System.Data;
using System.ServiceModel;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.InternalFixMappingDetails.DataContract;
using PelroRio.Services.InternalFixMappingDetails.DBProvider;

namespace PelroRio.Services.InternalFixMappingDetails.Service
{
    public class ServiceInternalFixMapping : IServiceInternalFixMapping
    {
        /// <summary>
        /// One provider per service instance; its accessor field is shared by every operation on
        /// that instance.
        /// </summary>
        DBInternalFixMapping oDBInternalFixMapping;
        /// <summary>
        /// The field is always null when the constructor starts, so a new provider is created on
        /// every construction.
        /// </summary>
        public ServiceInternalFixMapping()
        {
            if (oDBInternalFixMapping == null)
                oDBInternalFixMapping= new DBInternalFixMapping();
        }
        /// <summary>
        /// Converts the procedure's rows into DCInternalFixMapping objects via the ToList
        /// extension.
        /// </summary>
        public DCInternalFixMapping[] GetInternalFixMappingDetails(string Buyer, string Asset)
        {
            try
            {
                return oDBInternalFixMapping.DB_GetInternalFixMappingDetails(Buyer, Asset).ToList<DCInternalFixMapping>().ToArray();
            }
            catch (Exception ex)
            {
                // GetBaseException follows InnerException to the innermost exception, so a wrapped
                // database error reports its own message.
                throw new FaultException(ex.GetBaseException().Message);
            }

        }
        public DCCommonData[] GetAssetClass()
        {
            try
            {
                return oDBInternalFixMapping.DB_GetAssetClass().ToList<DCCommonData>().ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        public DCBuySideCode[] GetBuySideCode()
        {
            try
            {
                return oDBInternalFixMapping.DB_GetBuySideCode().ToList<DCBuySideCode>().ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Returned unconverted; the table holds the Entity_ID column selected by
        /// DB_GetBuySideEntityID.
        /// </summary>
        public DataTable GetBuySideEntityID(string BuySideCode)
        {
            try
            {
                return oDBInternalFixMapping.DB_GetBuySideEntityID(BuySideCode);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        public DCSellSideCode[] GetSellSideCode()
        {
            try
            {
                return oDBInternalFixMapping.DB_GetSellSideCode().ToList<DCSellSideCode>().ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Returned unconverted; the table holds the PP_ID column.
        /// </summary>
        public DataTable GetPPID(string PPCode)
        {
            try
            {
                return oDBInternalFixMapping.DB_GetPPID(PPCode);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// The four Common_Data lookups from here on all map into DCCommonData through its
        /// Data_Value property.
        /// </summary>
        public DCCommonData[] GetPriceOrder()
        {
            try
            {
                return oDBInternalFixMapping.DB_GetPriceOrder().ToList<DCCommonData>().ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        public DCCommonData[] GetPayOff()
        {
            try
            {
                return oDBInternalFixMapping.DB_GetPayOff().ToList<DCCommonData>().ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        public DCCommonData[] GetIntegrationMode()
        {
            try
            {
                return oDBInternalFixMapping.DB_GetIntegrationMode().ToList<DCCommonData>().ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        public DCCommonData[] GetPasswordType()
        {
            try
            {
                return oDBInternalFixMapping.DB_GetPasswordType().ToList<DCCommonData>().ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// False means the mapping update or at least one secret insert failed; thrown errors
        /// become a FaultException instead.
        /// </summary>
        public bool UpdateInternalFixMappingDetails(DCInternalFixMapping arrInternalFixMappingDetails, string UserName)
        {
            try
            {
                return oDBInternalFixMapping.DB_UpdateInternalFixMappingDetails(arrInternalFixMappingDetails, UserName);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Returns SV_ID_S and SV_ID_K as a raw DataTable; an empty table means no stored entry for
        /// that ID and credential type.
        /// </summary>
        public DataTable GetExistingSaltandKey(string ID, string CredentialType)
        {
            try
            {
                return oDBInternalFixMapping.DB_GetExistingSaltandKey(ID, CredentialType);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

    }
}
