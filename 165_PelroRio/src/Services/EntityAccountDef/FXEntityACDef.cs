/*
 * Exposes entity account definition operations by forwarding each call to one data-provider object
 * created in the constructor. The two read methods turn the provider's DataTable into a typed
 * array. They return null both when no table comes back and when the table has no rows, so callers
 * get null rather than an empty array and cannot tell the two cases apart. Every method catches
 * any exception and rethrows it as a FaultException carrying only the innermost exception's
 * message, so the original exception type and stack trace do not reach the service caller.
 */
using System;
using System.ServiceModel;
using PelroRio.DataContracts.EntityMapping.FX;
using PelroRio.DataContracts.EntityMaster;

namespace PelroRio.Services.EntityAccountDef
{

    #region FXEntityACDef

    public class FXEntityACDef : IEntityACDef
    {

        #region Variable Declaration
        /// <summary>
        /// Shared provider used by every method on this object. It is created once in the
        /// constructor and never replaced, so all calls on one instance go through the same
        /// provider.
        /// </summary>
        private DB_Provider.clsDB_EntityACDef ODB;

        #endregion

        #region Class Methods

        public FXEntityACDef()
        {
            ODB = new DB_Provider.clsDB_EntityACDef();
        }

        //========================================
        // Method for getting the Entity_Account table from the FX Server
        //     as Database Type.
        //========================================
        EntityAccount_Get_Entity_Account_Data[] IEntityACDef.Get_Entity_Account_Data(long lngEntityID, string strConfig_EnableACCategoryInACCDEF, string strConfig_SaveAccountCategoryCodeFromACCDEF)
        {

            System.Data.DataTable dtblTemp = null;
            try
            {
                // The two configuration strings are passed to the provider unchanged; this class
                // does not read or check them.
                dtblTemp = ODB.Get_Entity_Account_Data(lngEntityID, strConfig_EnableACCategoryInACCDEF, strConfig_SaveAccountCategoryCodeFromACCDEF);
                if (dtblTemp is null)
                {
                    return null;
                }
                else if (dtblTemp.Rows.Count > 0)
                {
                    // The library ToList extension maps the rows into the contract type, and the
                    // list is copied to an array to match the service signature.
                    return NDLib.Core.ExtendedMethods.DataExtendedMethods.ToList<EntityAccount_Get_Entity_Account_Data>(dtblTemp).ToArray();
                }
                else
                {
                    return null;
                }
            }

            catch (Exception ex)
            {

                // GetBaseException follows InnerException down to the root cause, so when an error
                // is wrapped by the provider, only the deepest message is sent in the fault.
                throw new FaultException(ex.GetBaseException().Message);
            }

        }

        //========================================
        // Method for getting the AC Category table values
        //     Public 
        //     Get_AC_Category
        //========================================

        EntityAccount_Get_AC_Category[] IEntityACDef.Get_AC_Category(long lngEntityID)
        {

            System.Data.DataTable dtblTemp = null;
            try
            {
                dtblTemp = ODB.Get_AC_Category(lngEntityID);
                if (dtblTemp is null)
                {
                    return null;
                }
                else if (dtblTemp.Rows.Count > 0)
                {
                    // Same pattern as the account data read: a null table and an empty table both
                    // give null, and only a table with at least one row becomes an array.
                    return NDLib.Core.ExtendedMethods.DataExtendedMethods.ToList<EntityAccount_Get_AC_Category>(dtblTemp).ToArray();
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

        //========================================
        // Method for Duplicate checking for values in the Entity_Account table from FX Server
        //     Public 
        //     Check_Duplicate_Entity_ACType
        //========================================
        bool IEntityACDef.Check_Duplicate_Entity_ACType(string strAC_Type_Code, int Entity_ID, int ACTypeID)
        {
            try
            {
                // Entity_ID and ACTypeID are int here, while the read methods take a long entity
                // ID. The boolean result is passed straight through, and its meaning is defined by
                // the provider.
                return ODB.Check_Duplicate_Entity_ACType(strAC_Type_Code, Entity_ID, ACTypeID);

            }

            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        //========================================
        // Method for Saving into the Entity_Account table
        //     Public 
        //     Save_Row_EntityACDef
        //========================================

        bool IEntityACDef.Save_Row_EntityACDef(AppMode I_AppMode, EntityAccount_Delete_Row_Entity_Account[] objArray_Entity_Account, string strUserID, EntityAccDef objAccDef)
        {
            try
            {
                // The mode, the row array and objAccDef are forwarded as they are, so any add or
                // edit branching happens in the provider.
                return ODB.Save_Row_EntityACDef(I_AppMode, objArray_Entity_Account, strUserID, objAccDef);
            }

            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }

        }

        //========================================
        // Method for Deleting into the Entity_Account table
        //     Public 
        //     Delete_Row_Entity_Account
        //========================================

        long[] IEntityACDef.Delete_Row_Entity_Account(EntityAccount_Delete_Row_Entity_Account[] objArray_Entity_Account)
        {

            try
            {
                // The provider's long array is returned as-is; this layer adds nothing but the
                // fault conversion.
                return ODB.Delete_Row_Entity_Account(objArray_Entity_Account);
            }

            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        #endregion

    }

    #endregion

}
