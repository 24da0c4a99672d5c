/*
 * Serves dealer-to-book mapping for the branch map service by passing every call to a DB_Provider
 * RMBranchMap instance that the constructor creates. The four lookup methods take the DataTable
 * the provider returns and turn its rows into arrays of typed contract objects through the ToList
 * extension. The four write methods pass their arguments straight through and return the
 * provider's success flag. No state is kept beyond that one provider instance, so the methods can
 * be called in any order.
 */
using System;
using System.Data;
using System.Linq;
using PelroRio.SVCLib.Core;
using PelroRio.NDLib.Core;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.DataContracts.Static.RMBranchMap;
using FinIQDB = PelroRio.Services.Static.RMBranchMap.DB_Provider;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.Static.RMBranchMap
{
    public class FXPelrorioDealerDepartment : IRMBranchMap
    {
        /// <summary>
        /// Created once per service instance and used by every method; all SQL and connection
        /// handling sit behind it.
        /// </summary>
        private PelroRio.Services.Static.RMBranchMap.DB_Provider.RMBranchMap ODB;
        public FXPelrorioDealerDepartment()
        {
            ODB = new PelroRio.Services.Static.RMBranchMap.DB_Provider.RMBranchMap();
        }

        /// <summary>
        /// Returns null, not an empty array, both when the provider gives no table and when the
        /// table has zero rows, so callers must check for null before iterating. Example: an entity
        /// with no active dealers yields null.
        /// </summary>
        public RMBranchMap_DB_GetAllActiveDealers[] DB_GetAllActiveDealers(int I_EntityId)
        {
            DataTable dt_GetAllActiveDealers = null;

            try
            {
                dt_GetAllActiveDealers = ODB.DB_GetAllActiveDealers(I_EntityId);
                if (dt_GetAllActiveDealers != null)
                {
                    if (dt_GetAllActiveDealers.Rows.Count > 0)
                    {
                        // The ToList extension maps each row onto a
                        // RMBranchMap_DB_GetAllActiveDealers instance, and the list is then copied
                        // into an array for the contract.
                        return dt_GetAllActiveDealers.ToList<RMBranchMap_DB_GetAllActiveDealers>().ToArray();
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
                throw ex;
            }
        }

        /// <summary>
        /// Follows the same pattern as DB_GetAllActiveDealers: a null table and an empty table both
        /// come back as null.
        /// </summary>
        public RMBranchMap_DB_GetAllActiveBooks[] DB_GetAllActiveBooks(int I_EntityId)
        {
            DataTable dt_GetAllActiveBooks = null;

            try
            {
                dt_GetAllActiveBooks = ODB.DB_GetAllActiveBooks(I_EntityId);
                if (dt_GetAllActiveBooks != null)
                {
                    if (dt_GetAllActiveBooks.Rows.Count > 0)
                    {
                        return dt_GetAllActiveBooks.ToList<RMBranchMap_DB_GetAllActiveBooks>().ToArray();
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
                throw ex;
            }
        }

        /// <summary>
        /// Looks up books for one dealer within an entity; the dealer id goes to the provider as
        /// the string it was given.
        /// </summary>
        public RMBranchMap_DB_GetBookId[] DB_GetBookId(string dealerid,int iEntityID)
        {
            DataTable dt_GetBookId = null;

            try
            {
                dt_GetBookId = ODB.DB_GetBookId(dealerid, iEntityID);
                if (dt_GetBookId != null)
                {
                    if (dt_GetBookId.Rows.Count > 0)
                    {
                        return dt_GetBookId.ToList<RMBranchMap_DB_GetBookId>().ToArray();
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
                throw ex;
            }
        }

        /// <summary>
        /// Takes a single book identifier and no entity argument; a null table or zero rows again
        /// return null.
        /// </summary>
        public RMBranchMap_DB_GetDealerName_ByBookName[] DB_GetDealerName_ByBookName(string BookId)
        {
            DataTable dt_GetDealerName_ByBookName = null;

            try
            {
                dt_GetDealerName_ByBookName = ODB.DB_GetDealerName_ByBookName(BookId);
                if (dt_GetDealerName_ByBookName != null)
                {
                    if (dt_GetDealerName_ByBookName.Rows.Count > 0)
                    {
                        return dt_GetDealerName_ByBookName.ToList<RMBranchMap_DB_GetDealerName_ByBookName>().ToArray();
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
                throw ex;
            }
        }

        /// <summary>
        /// The provider's boolean is returned unchanged, and any exception it raises reaches the
        /// caller through the catch block.
        /// </summary>
        public bool DB_InsertDealerBookMapping(int iDealerID, DetailSave[] I_Details,bool blnIsMultiEntityEnabled,int iEntityID)
        {
            try
            {
                return ODB.DB_InsertDealerBookMapping(iDealerID, I_Details, blnIsMultiEntityEnabled, iEntityID);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public bool DB_InsertBookDealerMapping(int Book_ID, DetailSave[] I_Details, bool blnIsMultiEntityEnabled, int iEntityID)
        {
            try
            {
                return ODB.DB_InsertBookDealerMapping(Book_ID, I_Details, blnIsMultiEntityEnabled, iEntityID);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public bool DB_DeleteDealerBookMapping(int iDealerID, bool blnIsMultiEntityEnabled, int iEntityID)
        {
            try
            {
                return ODB.DB_DeleteDealerBookMapping(iDealerID, blnIsMultiEntityEnabled, iEntityID);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public bool DB_DeleteBookDealerMapping(int iBookId, bool blnIsMultiEntityEnabled, int iEntityID)
        {
            try
            {
                return ODB.DB_DeleteBookDealerMapping(iBookId, blnIsMultiEntityEnabled, iEntityID);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
