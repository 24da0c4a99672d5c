namespace DorsaZa.DealerBookMapping {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class DealerBookMappingClient : System.ServiceModel.ClientBase<IDealerBookMapping>, IDealerBookMapping {
        
        public DealerBookMappingDetails[] DB_Get_Entity_List_From_Login(string LoginID) {
            return base.Channel.DB_Get_Entity_List_From_Login(LoginID);
        }
        
        public System.Threading.Tasks.Task<DealerBookMappingDetails[]> DB_Get_Entity_List_From_LoginAsync(string LoginID) {
            return base.Channel.DB_Get_Entity_List_From_LoginAsync(LoginID);
        }
        
        public DealerNameDetails[] Get_Dealer_List(string EntityID) {
            return base.Channel.Get_Dealer_List(EntityID);
        }
        
        public System.Threading.Tasks.Task<DealerNameDetails[]> Get_Dealer_ListAsync(string EntityID) {
            return base.Channel.Get_Dealer_ListAsync(EntityID);
        }
        
        public MappedBooksDetail[] DB_Get_MappedBooks(string I_EntityID, string strfind) {
            return base.Channel.DB_Get_MappedBooks(I_EntityID, strfind);
        }
        
        public System.Threading.Tasks.Task<MappedBooksDetail[]> DB_Get_MappedBooksAsync(string I_EntityID, string strfind) {
            return base.Channel.DB_Get_MappedBooksAsync(I_EntityID, strfind);
        }
        
        public UnMappedBooksDetail[] DB_UnMappedBooks(string strEntityID, string Dealer_Id) {
            return base.Channel.DB_UnMappedBooks(strEntityID, Dealer_Id);
        }
        
        public System.Threading.Tasks.Task<UnMappedBooksDetail[]> DB_UnMappedBooksAsync(string strEntityID, string Dealer_Id) {
            return base.Channel.DB_UnMappedBooksAsync(strEntityID, Dealer_Id);
        }
        
        public BookListDetail[] Get_Book_List(string strEntityID) {
            return base.Channel.Get_Book_List(strEntityID);
        }
        
        public System.Threading.Tasks.Task<BookListDetail[]> Get_Book_ListAsync(string strEntityID) {
            return base.Channel.Get_Book_ListAsync(strEntityID);
        }
        
        public MappedDealerForBookDetail[] DB_MappedDealerForBook(string strEntityID, string strfind) {
            return base.Channel.DB_MappedDealerForBook(strEntityID, strfind);
        }
        
        public System.Threading.Tasks.Task<MappedDealerForBookDetail[]> DB_MappedDealerForBookAsync(string strEntityID, string strfind) {
            return base.Channel.DB_MappedDealerForBookAsync(strEntityID, strfind);
        }
        
        public UnMappedDealerForBookDetail[] DB_GetUnmmapedDealerForBook(string strEntityID, string selected_book) {
            return base.Channel.DB_GetUnmmapedDealerForBook(strEntityID, selected_book);
        }
        
        public System.Threading.Tasks.Task<UnMappedDealerForBookDetail[]> DB_GetUnmmapedDealerForBookAsync(string strEntityID, string selected_book) {
            return base.Channel.DB_GetUnmmapedDealerForBookAsync(strEntityID, selected_book);
        }
        
        public DealerNameDetail[] Get_SearchDealer_List(string strEntityID, string strfind) {
            return base.Channel.Get_SearchDealer_List(strEntityID, strfind);
        }
        
        public System.Threading.Tasks.Task<DealerNameDetail[]> Get_SearchDealer_ListAsync(string strEntityID, string strfind) {
            return base.Channel.Get_SearchDealer_ListAsync(strEntityID, strfind);
        }
        
        public BookNameDetail[] Get_SearchBook_List(string strEntityID, string strfind) {
            return base.Channel.Get_SearchBook_List(strEntityID, strfind);
        }
        
        public System.Threading.Tasks.Task<BookNameDetail[]> Get_SearchBook_ListAsync(string strEntityID, string strfind) {
            return base.Channel.Get_SearchBook_ListAsync(strEntityID, strfind);
        }
        
        public SearchUBookListDetail[] DB_SearchUBook_List(string strEntityID, string strfindUbook, string DealerId) {
            return base.Channel.DB_SearchUBook_List(strEntityID, strfindUbook, DealerId);
        }
        
        public System.Threading.Tasks.Task<SearchUBookListDetail[]> DB_SearchUBook_ListAsync(string strEntityID, string strfindUbook, string DealerId) {
            return base.Channel.DB_SearchUBook_ListAsync(strEntityID, strfindUbook, DealerId);
        }
        
        public SearchUDealerListDetail[] DB_SearchUDealer_List(string strEntityID, string Dealer_Name, string selected_book) {
            return base.Channel.DB_SearchUDealer_List(strEntityID, Dealer_Name, selected_book);
        }
        
        public System.Threading.Tasks.Task<SearchUDealerListDetail[]> DB_SearchUDealer_ListAsync(string strEntityID, string Dealer_Name, string selected_book) {
            return base.Channel.DB_SearchUDealer_ListAsync(strEntityID, Dealer_Name, selected_book);
        }
        
        public bool DB_MapUnmappedBookToDealer(string EntityMode, string strUnBookName, string strDealerID, string strDealerName, string strUserName, string ip_address, string strEntityID) {
            return base.Channel.DB_MapUnmappedBookToDealer(EntityMode, strUnBookName, strDealerID, strDealerName, strUserName, ip_address, strEntityID);
        }
        
        public System.Threading.Tasks.Task<bool> DB_MapUnmappedBookToDealerAsync(string EntityMode, string strUnBookName, string strDealerID, string strDealerName, string strUserName, string ip_address, string strEntityID) {
            return base.Channel.DB_MapUnmappedBookToDealerAsync(EntityMode, strUnBookName, strDealerID, strDealerName, strUserName, ip_address, strEntityID);
        }
        
        public bool DB_MapUnmappedDealerToBook(string EntityMode, string strEntityID, string BookName, string strUserName, string ip_address, MapUnmappedDealerToBookDetail[] I_MapUnmappedDealerToBookDetail) {
            return base.Channel.DB_MapUnmappedDealerToBook(EntityMode, strEntityID, BookName, strUserName, ip_address, I_MapUnmappedDealerToBookDetail);
        }
        
        public System.Threading.Tasks.Task<bool> DB_MapUnmappedDealerToBookAsync(string EntityMode, string strEntityID, string BookName, string strUserName, string ip_address, MapUnmappedDealerToBookDetail[] I_MapUnmappedDealerToBookDetail) {
            return base.Channel.DB_MapUnmappedDealerToBookAsync(EntityMode, strEntityID, BookName, strUserName, ip_address, I_MapUnmappedDealerToBookDetail);
        }
        
        public bool DB_MappedBookfromDealer(string EntityMode, string strUnBookName, string strDealerID, string strDealerName, string strUserName, string ip_address, string strEntityID) {
            return base.Channel.DB_MappedBookfromDealer(EntityMode, strUnBookName, strDealerID, strDealerName, strUserName, ip_address, strEntityID);
        }
        
        public System.Threading.Tasks.Task<bool> DB_MappedBookfromDealerAsync(string EntityMode, string strUnBookName, string strDealerID, string strDealerName, string strUserName, string ip_address, string strEntityID) {
            return base.Channel.DB_MappedBookfromDealerAsync(EntityMode, strUnBookName, strDealerID, strDealerName, strUserName, ip_address, strEntityID);
        }
        
        public bool DB_UnmapDealersfromBook(string EntityMode, string strUserName, string strBookName, string strEntityID, string ip_address, UnmapDealersfromBookDetail[] I_UnmapDealersfromBookDetail) {
            return base.Channel.DB_UnmapDealersfromBook(EntityMode, strUserName, strBookName, strEntityID, ip_address, I_UnmapDealersfromBookDetail);
        }
        
        public System.Threading.Tasks.Task<bool> DB_UnmapDealersfromBookAsync(string EntityMode, string strUserName, string strBookName, string strEntityID, string ip_address, UnmapDealersfromBookDetail[] I_UnmapDealersfromBookDetail) {
            return base.Channel.DB_UnmapDealersfromBookAsync(EntityMode, strUserName, strBookName, strEntityID, ip_address, I_UnmapDealersfromBookDetail);
        }
    }
}
