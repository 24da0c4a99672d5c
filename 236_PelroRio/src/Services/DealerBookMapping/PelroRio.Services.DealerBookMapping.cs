/*
 * Exposes dealer-to-book mapping lookups and updates as a service contract, forwarding every call
 * to one DB_DealerBookMapping provider that is created along with the service object. Each read
 * method gets a DataTable from the provider, turns its rows into an array of the matching contract
 * type, and returns null when the table is null or has no rows, so callers must treat null as
 * "nothing found". Each write method passes its arguments straight through and returns the
 * provider's bool unchanged. In every method any exception is replaced by a FaultException that
 * carries only the innermost exception's message, so a client sees that text but not the original
 * exception type or stack.
 */
namespace PelroRio.Services.DealerBookMapping
{
    #region using

    using System;
    using System.Data;
    using System.Linq;
    using System.ServiceModel;
    using System.Data.SqlClient;
    using System.Collections.Generic;
    using System.ServiceModel.Web; //Temp

    using NDLib.Core.ExtendedMethods;

    using PelroRio.DataContract.DealerBookMapping;
    using PelroRio.Services.DB_Provider.DealerBookMapping;

    #endregion

    /// <summary>
    /// Implements IDealerBookMapping by delegation only; none of its methods reads or changes state
    /// other than the provider field.
    /// </summary>
    public class DealerBookMapping : IDealerBookMapping
    {

        /// <summary>
        /// Created by the field initializer when the service object is constructed and shared by
        /// all of its methods, so every call on one instance goes through the same provider object.
        /// </summary>
        private PelroRio.Services.DB_Provider.DealerBookMapping.DB_DealerBookMapping ODB_DealerBookMapping = new DB_DealerBookMapping();



        /// <summary>
        /// Returns the entities for a login ID; LoginID is forwarded as given, with no check for
        /// null or empty here.
        /// </summary>
        public DealerBookMappingDetails[] DB_Get_Entity_List_From_Login(string LoginID)
        {
            // Declared before the try so the null and row-count checks below can work on whatever
            // the provider returned.
            DataTable DT_Grid = null;
            try
            {
                DT_Grid = ODB_DealerBookMapping.DB_Get_LoginEntity(LoginID);
                // Both a null table and a table with zero rows end in null, so a caller never gets
                // an empty array from this method.
                if (DT_Grid != null)
                {
                    if (DT_Grid.Rows.Count > 0)
                    {
                        // The table's rows go through the ToList extension into a list of
                        // DealerBookMappingDetails, which is then copied into an array for the
                        // service reply.
                        return DT_Grid.ToList<DealerBookMappingDetails>().ToArray();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                // GetBaseException follows InnerException down to the innermost exception, so if a
                // database error is wrapped by another exception, the client gets the database
                // error's message rather than the wrapper's.
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// The search text strfind is handed to the provider unchanged; this layer adds no
        /// trimming, escaping or matching of its own.
        /// </summary>
        public MappedBooksDetail[] DB_Get_MappedBooks(string I_EntityID, string strfind)
        {
            DataTable DT_Grid = null;
            try
            {
                // The result follows the same rule as the other reads: rows become
                // MappedBooksDetail items, and null or zero rows become null.
                DT_Grid = ODB_DealerBookMapping.DB_Get_MappedBooks(I_EntityID, strfind);
                if (DT_Grid != null)
                {
                    if (DT_Grid.Rows.Count > 0)
                    {
                        return DT_Grid.ToList<MappedBooksDetail>().ToArray();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Takes the entity and dealer IDs as strings and passes them to Get_UnMappedBooks in that
        /// order; neither is parsed or checked here.
        /// </summary>
        public UnMappedBooksDetail[] DB_UnMappedBooks(string strEntityID, string Dealer_Id)
        {
            DataTable DT_Grid = null;
            try
            {
                DT_Grid = ODB_DealerBookMapping.Get_UnMappedBooks(strEntityID,Dealer_Id);
                if (DT_Grid != null)
                {
                    if (DT_Grid.Rows.Count > 0)
                    {
                        return DT_Grid.ToList<UnMappedBooksDetail>().ToArray();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Lists the books for one entity; it uses the same null-for-empty rule as the other read
        /// methods.
        /// </summary>
        public BookListDetail[] Get_Book_List(string strEntityID)
        {
            DataTable DT_Grid = null;
            try
            {
                DT_Grid = ODB_DealerBookMapping.Get_Book_List(strEntityID);
                if (DT_Grid != null)
                {
                    if (DT_Grid.Rows.Count > 0)
                    {
                        return DT_Grid.ToList<BookListDetail>().ToArray();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Returns the dealers mapped to a book, filtered by strfind, with both arguments forwarded
        /// as given.
        /// </summary>
        public MappedDealerForBookDetail[] DB_MappedDealerForBook(string strEntityID, string strfind)
        {
            DataTable DT_Grid = null;
            try
            {
                DT_Grid = ODB_DealerBookMapping.Get_MappedDealerForBook(strEntityID, strfind);
                if (DT_Grid != null)
                {
                    if (DT_Grid.Rows.Count > 0)
                    {
                        return DT_Grid.ToList<MappedDealerForBookDetail>().ToArray();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// selected_book is forwarded as given, together with the entity ID, to
        /// Get_UnmappedDealerList.
        /// </summary>
        public UnMappedDealerForBookDetail[] DB_GetUnmmapedDealerForBook(string strEntityID, string selected_book)
        {
            DataTable DT_Grid = null;
            try
            {
                DT_Grid = ODB_DealerBookMapping.Get_UnmappedDealerList(strEntityID, selected_book);
                if (DT_Grid != null)
                {
                    if (DT_Grid.Rows.Count > 0)
                    {
                        return DT_Grid.ToList<UnMappedDealerForBookDetail>().ToArray();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }


        /// <summary>
        /// to Get the Searched Book List
        /// </summary>
        /// <param name="strEntityID"></param>
        /// <param name="strfind"></param>
        /// <returns></returns>

        public BookNameDetail[] Get_SearchBook_List(string strEntityID, string strfind)
        {
            DataTable DT_Grid = null;
            try
            {
                // Forwards to GET_Book_Name; an empty result comes back as null, not as an empty
                // BookNameDetail array.
                DT_Grid = ODB_DealerBookMapping.GET_Book_Name(strEntityID, strfind);
                if (DT_Grid != null)
                {
                    if (DT_Grid.Rows.Count > 0)
                    {
                        return DT_Grid.ToList<BookNameDetail>().ToArray();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// to Get the Searched UBook List
        /// </summary>
        /// <param name="strEntityID"></param>
        /// <param name="strfindUbook"></param>
        /// <param name="DealerId"></param>
        /// <returns></returns>
        public SearchUBookListDetail[] DB_SearchUBook_List(string strEntityID, string strfindUbook, string DealerId)
        {
            DataTable DT_Grid = null;
            try
            {
                // The dealer ID is passed as the third argument, after the entity ID and search
                // text, in the order the provider method takes them.
                DT_Grid = ODB_DealerBookMapping.Get_SearchUBook_List(strEntityID, strfindUbook, DealerId);
                if (DT_Grid != null)
                {
                    if (DT_Grid.Rows.Count > 0)
                    {
                        return DT_Grid.ToList<SearchUBookListDetail>().ToArray();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// to Get the Searched UDealer List
        /// </summary>
        /// <param name="strEntityID"></param>
        /// <param name="Dealer_Name"></param>
        /// <param name="selected_book"></param>
        /// <returns></returns>
        public SearchUDealerListDetail[] DB_SearchUDealer_List(string strEntityID, string Dealer_Name, string selected_book)
        {
            DataTable DT_Grid = null;
            try
            {
                // The dealer-name search text goes second and the selected book third, matching
                // the order of Get_SearchUnmappedDealerList's parameters.
                DT_Grid = ODB_DealerBookMapping.Get_SearchUnmappedDealerList(strEntityID, Dealer_Name, selected_book);
                if (DT_Grid != null)
                {
                    if (DT_Grid.Rows.Count > 0)
                    {
                        return DT_Grid.ToList<SearchUDealerListDetail>().ToArray();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// to Get the Map UnmappedBook To Dealers
        /// </summary>
        /// <param name="EntityMode"></param>
        /// <param name="strUnBookName"></param>
        /// <param name="strDealerID"></param>
        /// <param name="strDealerName"></param>
        /// <param name="strUserName"></param>
        /// <param name="ip_address"></param>
        /// <param name="strEntityID"></param>
        /// <returns></returns>
        public bool DB_MapUnmappedBookToDealer(string EntityMode, string strUnBookName, string strDealerID, string strDealerName, string strUserName, string ip_address, string strEntityID)
        {
            try
            {
                // The bool is exactly what the provider returns; this layer does not validate any
                // of the seven string arguments.
                return ODB_DealerBookMapping.Get_MapUnmappedBookToDealer(EntityMode, strUnBookName, strDealerID, strDealerName, strUserName, ip_address, strEntityID);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// The dealer rows to map arrive as an array and are handed to the provider as they are;
        /// this method does not check the array for null or for being empty.
        /// </summary>
        public bool DB_MapUnmappedDealerToBook(string EntityMode, string strEntityID, string BookName, string strUserName, string ip_address, MapUnmappedDealerToBookDetail[] I_MapUnmappedDealerToBookDetail)
        {
            try
            {
                return ODB_DealerBookMapping.Get_MapUnmappedDealerToBook(EntityMode, strEntityID, BookName, strUserName, ip_address, I_MapUnmappedDealerToBookDetail);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        public bool DB_MappedBookfromDealer(string EntityMode, string strUnBookName,
            string strDealerID, string strDealerName, string strUserName, string ip_address, string strEntityID)
        {
            try
            {
                // Same shape as DB_MapUnmappedBookToDealer: the seven arguments are forwarded in
                // the same order and the provider's bool is returned.
                return ODB_DealerBookMapping.Get_MappedBookfromDealer(EntityMode, strUnBookName, strDealerID, strDealerName, strUserName, ip_address, strEntityID);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// To Unmap Dealer From Book
        /// </summary>
        /// <param name="EntityMode"></param>
        /// <param name="strUserName"></param>
        /// <param name="strBookName"></param>
        /// <param name="strEntityID"></param>
        /// <param name="ip_address"></param>
        /// <param name="I_UnmapDealersfromBookDetail"></param>
        /// <returns></returns>
        public bool DB_UnmapDealersfromBook(string EntityMode, string strUserName, string strBookName, string strEntityID, string ip_address, UnmapDealersfromBookDetail[] I_UnmapDealersfromBookDetail)
        {
            try
            {
                // The array of dealers to unmap is passed through as given, after the entity mode,
                // user, book, entity and IP arguments.
                return ODB_DealerBookMapping.UnmapDealerFromBook(EntityMode, strUserName, strBookName, strEntityID, ip_address, I_UnmapDealersfromBookDetail);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// To Get Dealer List
        /// </summary>
        /// <param name="EntityID"></param>
        /// <returns></returns>
        DealerNameDetails[] IDealerBookMapping.Get_Dealer_List(string EntityID)
        {
            // As an explicit implementation of IDealerBookMapping.Get_Dealer_List, this method can
            // be called only through the interface type, not through a DealerBookMapping variable.
            DataTable DT_Grid = null;
            try
            {
                DT_Grid = ODB_DealerBookMapping.DB_GET_Dealer_Name(EntityID);
                if (DT_Grid != null)
                {
                    if (DT_Grid.Rows.Count > 0)
                    {
                        // Rows are converted to DealerNameDetails, the plural-named type, which is
                        // a different type from the DealerNameDetail used by the search method
                        // below.
                        return DT_Grid.ToList<DealerNameDetails>().ToArray();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }


        /// <summary>
        /// To Get Search Dealer List
        /// </summary>
        /// <param name="strEntityID"></param>
        /// <param name="strfind"></param>
        /// <returns></returns>
        DealerNameDetail[] IDealerBookMapping.Get_SearchDealer_List(string strEntityID, string strfind)
        {
            // Also an explicit interface implementation, so it is reachable only through
            // IDealerBookMapping; search text strfind goes to GET_Dealer_Name unchanged.
            DataTable DT_Grid = null;
            try
            {
                DT_Grid = ODB_DealerBookMapping.GET_Dealer_Name(strEntityID, strfind);
                if (DT_Grid != null)
                {
                    if (DT_Grid.Rows.Count > 0)
                    {
                        return DT_Grid.ToList<DealerNameDetail>().ToArray();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                // Every failure, including one from the conversion of rows, reaches the client as
                // a FaultException holding only the innermost message.
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
    }

}
