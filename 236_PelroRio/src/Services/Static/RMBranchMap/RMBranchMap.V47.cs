/*
 * Declares the WCF service contract for mapping dealers to books and books to dealers, with
 * per-entity lookups of active dealers and books and operations that insert or delete the
 * mappings. Each insert takes the key on one side and an array of DetailSave rows for the other
 * side, together with the multi-entity flag and the entity id. Results are only bools.
 */
namespace PelroRio.Services.Static.RMBranchMap
{
    using System.ServiceModel;
    using System.ServiceModel.Web;
    using PelroRio.DataContracts.Static.RMBranchMap;

    [ServiceContract()]
    public interface IRMBranchMap
    {

        [OperationContract()]
        RMBranchMap_DB_GetAllActiveDealers[] DB_GetAllActiveDealers(int I_EntityId);


        [OperationContract()]
        RMBranchMap_DB_GetAllActiveBooks[] DB_GetAllActiveBooks(int I_EntityId);


        [OperationContract()]
        RMBranchMap_DB_GetBookId[] DB_GetBookId(string dealerid, int iEntityID);


        [OperationContract()]
        RMBranchMap_DB_GetDealerName_ByBookName[] DB_GetDealerName_ByBookName(string BookId);


        [OperationContract()]
        bool DB_InsertDealerBookMapping(int iDealerID, DetailSave[] I_Details, bool blnIsMultiEntityEnabled, int iEntityID);


        [OperationContract()]
        bool DB_InsertBookDealerMapping(int Book_ID, DetailSave[] I_Details, bool blnIsMultiEntityEnabled, int iEntityID);


        [OperationContract()]
        bool DB_DeleteDealerBookMapping(int iDealerID, bool blnIsMultiEntityEnabled, int iEntityID);


        [OperationContract()]
        bool DB_DeleteBookDealerMapping(int iBookId, bool blnIsMultiEntityEnabled, int iEntityID);
    }
}
