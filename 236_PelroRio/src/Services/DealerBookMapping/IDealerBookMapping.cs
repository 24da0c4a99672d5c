/*
 * Declares the WCF contract for mapping dealers to books within an entity. It covers the entity
 * list for a login, dealer and book lists, searches for mapped and unmapped dealers and books, and
 * four bool-returning writes that map or unmap them. Entity IDs are passed as strings, and each
 * write takes an EntityMode, the acting user name and an IP address.
 */
using PelroRio.Services.DataContract.CommonDataMapping;
using PelroRio.DataContract.DealerBookMapping;
using System.ServiceModel;

namespace PelroRio.Services.DealerBookMapping
{
    [ServiceContract]
    public interface IDealerBookMapping
    {
        [OperationContract]
        DealerBookMappingDetails[] DB_Get_Entity_List_From_Login(string LoginID);

        [OperationContract]
        DealerNameDetails[] Get_Dealer_List(string EntityID);

        [OperationContract]
        MappedBooksDetail[] DB_Get_MappedBooks(string I_EntityID, string strfind);

        [OperationContract]
        UnMappedBooksDetail[] DB_UnMappedBooks(string strEntityID, string Dealer_Id);

        [OperationContract]
        BookListDetail[] Get_Book_List(string strEntityID);

        [OperationContract]
        MappedDealerForBookDetail[] DB_MappedDealerForBook(string strEntityID, string strfind);

        [OperationContract]
        UnMappedDealerForBookDetail[] DB_GetUnmmapedDealerForBook(string strEntityID, string selected_book);

        [OperationContract]
        DealerNameDetail[] Get_SearchDealer_List(string strEntityID, string strfind);

        [OperationContract]
        BookNameDetail[] Get_SearchBook_List(string strEntityID, string strfind);

        [OperationContract]
        SearchUBookListDetail[] DB_SearchUBook_List(string strEntityID, string strfindUbook, string DealerId);

        [OperationContract]
        SearchUDealerListDetail[] DB_SearchUDealer_List(string strEntityID, string Dealer_Name, string selected_book);

        /// <summary>
        /// Maps one book to a single dealer identified by both ID and name;
        /// DB_MapUnmappedDealerToBook does the reverse for many dealers at once.
        /// </summary>
        [OperationContract]
        bool DB_MapUnmappedBookToDealer(string EntityMode, string strUnBookName, string strDealerID, string strDealerName, string strUserName, string ip_address, string strEntityID);

        /// <summary>
        /// Maps several dealers to one book in a single call, taking the dealers from the detail
        /// array instead of individual ID and name strings.
        /// </summary>
        [OperationContract]
        bool DB_MapUnmappedDealerToBook(string EntityMode, string strEntityID, string BookName, string strUserName, string ip_address, MapUnmappedDealerToBookDetail[] I_MapUnmappedDealerToBookDetail);

        [OperationContract]
        bool DB_MappedBookfromDealer(string EntityMode, string strUnBookName, string strDealerID, string strDealerName, string strUserName, string ip_address, string strEntityID);

        /// <summary>
        /// Mirrors DB_MapUnmappedDealerToBook for removal: one book name with an array of dealers
        /// to unmap, and the entity ID comes before the IP address here.
        /// </summary>
        [OperationContract]
        bool DB_UnmapDealersfromBook(string EntityMode, string strUserName, string strBookName, string strEntityID, string ip_address, UnmapDealersfromBookDetail[] I_UnmapDealersfromBookDetail);
    }
}
