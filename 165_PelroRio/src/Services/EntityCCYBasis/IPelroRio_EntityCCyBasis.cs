/*
 * Declares the WCF contract for entity currency basis records: resolving currency ids, reading
 * basis data and combo lists for currencies and entities, checking for duplicates, and saving or
 * deleting rows. Save and delete each take the user id and IP address and report a bool.
 */
using System.ServiceModel;
using PelroRio.DataContracts.EntityCCYBasis;

namespace PelroRio.Services.EntityCCYBasis
{
    [ServiceContract]
    public interface IPelroRio_EntityCCyBasis
    {
        /// <summary>
        /// Takes and returns an ECB array.
        /// </summary>
        [OperationContract]
        ECB[] Get_Entity_CCY_IDs(ECB[] ecb_struct_array);


        [OperationContract]
        DCGetEntityCurrencyBasisData[] GetEntityCurrencyBasisData(string UserName, string UserId, string entityid, CcyBasisenablebackwardcompatibility strCcyBasisenablebackwardcompatibility);

        [OperationContract]
        DCComboCollectionForCCY[] GetComboCollectionForCCY();

        [OperationContract]
        DCGetComboCollectionForEntity[] GetComboCollectionForEntity(string UserName, CcyBasisenablebackwardcompatibility strCcyBasisenablebackwardcompatibility, string CSV_MappedEntities);

        /// <summary>
        /// Duplicate checking depends on the Mode, so the same rows can be checked for both adding
        /// and editing.
        /// </summary>
        [OperationContract]
        bool Check_Duplicate_ECBRecord(ECB[] ecb_struct_array, Mode mode);

        /// <summary>
        /// The leap-year basis setting travels as its own typed argument beside the rows.
        /// </summary>
        [OperationContract]
        bool Save_Row_ECB(Mode I_mode, string UserID, string IP, ECB[] objAarray_ECB, Config_CalculateSplitInterestWihtSpecialLeapyearBasis strConfig_CalculateSplitInterestWihtSpecialLeapyearBasis);

        [OperationContract]
        bool Delete_Row_ECB(string UserID, string IP, ECB[] objAarray_ECB);
    }
}
