/*
 * Declares the WCF contract for entity account definitions: reading account data and account
 * categories, checking for duplicate account type codes, and saving or deleting rows.
 */
using PelroRio.DataContracts.EntityMapping.FX;

using System.ServiceModel;


using DC = PelroRio.DataContracts.EntityMaster;

namespace PelroRio.Services.EntityAccountDef
{
    [ServiceContract]
    public interface IEntityACDef
    {
        /// <summary>
        /// Both configuration values travel as strings beside the entity id.
        /// </summary>
        [OperationContract]
        EntityAccount_Get_Entity_Account_Data[] Get_Entity_Account_Data(long lngEntityID, string strConfig_EnableACCategoryInACCDEF, string strConfig_SaveAccountCategoryCodeFromACCDEF);

        [OperationContract]
        EntityAccount_Get_AC_Category[] Get_AC_Category(long lngEntityID);

        [OperationContract]
        bool Check_Duplicate_Entity_ACType(string strAC_Type_Code, int Entity_ID, int ACTypeID);

        /// <summary>
        /// AppMode comes through the DC alias for the EntityMaster contracts; rows and the
        /// EntityAccDef object are passed together.
        /// </summary>
        [OperationContract]
        bool Save_Row_EntityACDef(DC.AppMode I_AppMode, EntityAccount_Delete_Row_Entity_Account[] objArray_Entity_Account, string strUserID, EntityAccDef objAccDef);
        /// <summary>
        /// Returns an array of long values rather than a bool.
        /// </summary>
        [OperationContract]
        long[] Delete_Row_Entity_Account(EntityAccount_Delete_Row_Entity_Account[] objArray_Entity_Account);
    }
}
