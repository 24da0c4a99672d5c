using PelroRio.DataContracts.EntityCCYBasis;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.EntityCCYBasis.DB_Provider;
using PelroRio.SVCLib.Core.LSS;
using System;
using System.Data;
using System.ServiceModel;

namespace PelroRio.Services.EntityCCYBasis
{
    /// <summary>
    /// Service Want to be exposed to the end user or client or external environment
    /// 
    ///  Notes: inherit your service contract for describe your service implementaion and 
    ///  access the underlined database provider for access the data from the database
    ///  
    /// </summary>
    public class PelroRio_EntityCCyBasis : IPelroRio_EntityCCyBasis
    {
        /// <summary>
        /// Defines the instance variable for the Data access layer cLsDB_EntityCCYBasis
        /// </summary>
        private clsDB_EntityCCyBasis ODB;

        /// <summary>
        ///  Define the public constructor for access Data from DAL instance
        /// </summary>
        public PelroRio_EntityCCyBasis()
        {
            this.ODB = new clsDB_EntityCCyBasis();
        }


        public ECB[] Get_Entity_CCY_IDs(PelroRio.DataContracts.EntityCCYBasis.ECB[] ecb_struct_array)
        {
            try
            {
                return ODB.Get_Entity_CCY_IDs(ecb_struct_array);
            }
            catch (Exception exp)
            {
                throw new FaultException(exp.GetBaseException().Message);
            }
        }


        /// <summary>
        ///Get Single Select Data
        /// </summary>
        /// <param name="entityid">string parameter containing Entity Id</param>
        public DCGetEntityCurrencyBasisData[] GetEntityCurrencyBasisData(string UserName, string UserId, string entityid, CcyBasisenablebackwardcompatibility strCcyBasisenablebackwardcompatibility)
        {
            try
            {
                DataTable dtResult = null;
                dtResult = ODB.GetEntityCurrencyBasisData(UserName, UserId, entityid, strCcyBasisenablebackwardcompatibility);
                if (dtResult.Rows.Count > 0)
                {
                    return dtResult.ToList<DCGetEntityCurrencyBasisData>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception exp)
            {
                throw new FaultException(exp.GetBaseException().Message);
            }
        }


        /// <summary>
        ///Get the Combo Collection for CCY
        /// </summary>
        /// <returns>Returns the Combo Collection for CCY</returns>
        public DCComboCollectionForCCY[] GetComboCollectionForCCY()
        {
            try
            {
                DataTable dtResult = null;
                dtResult = ODB.GetComboCollectionForCCY();
                if (dtResult.Rows.Count > 0)
                {
                    return dtResult.ToList<DCComboCollectionForCCY>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception exp)
            {
                throw new FaultException(exp.GetBaseException().Message);
            }
        }


        /// <summary>
        /// Fetch the Combo Collection of Entity
        /// </summary>
        public DCGetComboCollectionForEntity[] GetComboCollectionForEntity(string UserName, CcyBasisenablebackwardcompatibility strCcyBasisenablebackwardcompatibility, string CSV_MappedEntities)
        {
            try
            {
                DataTable dtResult = null;
                dtResult = ODB.GetComboCollectionForEntity(UserName, strCcyBasisenablebackwardcompatibility, CSV_MappedEntities);
                if (dtResult.Rows.Count > 0)
                {
                    return dtResult.ToList<DCGetComboCollectionForEntity>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception exp)
            {
                throw new FaultException(exp.GetBaseException().Message);
            }
        }
        /// <summary>
        ///Check Duplicate Entries
        /// </summary>
        public bool Check_Duplicate_ECBRecord(ECB[] ecb_struct_array, Mode mode)
        {
            try
            {
                return ODB.Check_Duplicate_ECBRecord(ecb_struct_array, mode);
            }
            catch (Exception exp)
            {
                throw new FaultException(exp.GetBaseException().Message);
            }
        }

        public bool Save_Row_ECB(Mode Mode_AddEdit, string UserID, string IP, ECB[] objAarray_ECB, Config_CalculateSplitInterestWihtSpecialLeapyearBasis strConfig_CalculateSplitInterestWihtSpecialLeapyearBasis)
        {
            try
            {
                return ODB.Save_Row_ECB(Mode_AddEdit, UserID, IP, objAarray_ECB, strConfig_CalculateSplitInterestWihtSpecialLeapyearBasis);
            }
            catch (Exception exp)
            {
                throw new FaultException(exp.GetBaseException().Message);
            }
        }

        public bool Delete_Row_ECB(string UserID, string IP, ECB[] objAarray_ECB)
        {

            try
            {
                return ODB.Delete_Row_ECB(UserID, IP, objAarray_ECB);
            }
            catch (Exception exp)
            {
                throw new FaultException(exp.GetBaseException().Message);
            }
        }
    }
}
