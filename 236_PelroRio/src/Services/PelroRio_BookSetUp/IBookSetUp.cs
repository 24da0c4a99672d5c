/*
 * Declares the WCF service contract for book setup: books and their details, book groups,
 * counterparty records, and the mapping of logins, dealers and customers to books. Each operation
 * is a separate request/reply call that carries no state from one call to the next. Any ordering a
 * caller needs, such as a duplicate check before an insert, must be done by the caller. WCF uses
 * parameter names as element names in the message body, so renaming a parameter (for example
 * EntityID versus EntityId) changes the wire format that existing clients send.
 */
namespace PelroRio.Services.PelroRio_BookSetUp {
    using System.ServiceModel;
    
    
    /// <summary>
    /// With no arguments, the contract takes the interface name as its wire name and uses the WCF
    /// default namespace, so renaming the interface changes the contract that clients bind to.
    /// </summary>
    [System.ServiceModel.ServiceContractAttribute()]
    public interface IBookSetUp {
        
        /// <summary>
        /// Takes no filter, so the whole result returns in a single reply, and its size is limited
        /// only by the binding's message size quota.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContracts.PelroRio_BookSetUp.Currency_Pair[] Get_Currency_Pair();
        
        /// <summary>
        /// I_blnWhere is declared as a string, not a bool, so callers pass text here; all three
        /// arguments are strings, so the compiler cannot catch a swapped order.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContracts.PelroRio_BookSetUp.CounterParty_Master_Table[] Get_All_Names_From_CounterParty(string Column_Name, string TableName, string I_blnWhere);
        
        /// <summary>
        /// The two bool flags sit on either side of EntityId; swapping them still compiles, so pass
        /// them by name.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContracts.PelroRio_BookSetUp.BookDetail_Table[] Get_Book_Details(bool blnTargetFqVal, long EntityId, bool blnMICRCode);
        
        /// <summary>
        /// Takes the same three strings as Get_All_Names_From_CounterParty but returns
        /// Active_Book_Detail rows rather than counterparty rows.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContracts.PelroRio_BookSetUp.Active_Book_Detail[] Check_Duplicate_Book_Name(string Column_Name, string TableName, string I_blnWhere);
        
        /// <summary>
        /// EntityID is a string here, while most operations in this contract take a long entity id.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContracts.PelroRio_BookSetUp.Active_Book_Detail[] Check_Duplicate_Book(string BookName, string EntityID);
        
        /// <summary>
        /// Unlike Check_Duplicate_Book, this returns only a bool and no matching rows.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        bool Check_Duplicate_BookCode(string BookCode, string BookName, string EntityID);
        
        /// <summary>
        /// This InsertUpdateOption comes from the BookSetUp data-contract namespace and is a
        /// different type from the enums of the same name in the customer group and dealer
        /// contracts, so a value cannot be passed from one to another without converting it. The
        /// two bool flags are the same pair that Get_Book_Details takes, but here they sit next to
        /// each other.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        bool Insert_Update_BookDetails(PelroRio.DataContracts.PelroRio_BookSetUp.PelroRio_Enum.InsertUpdateOption IUDType, PelroRio.DataContracts.PelroRio_BookSetUp.BookDetail I_udtBookDetails, bool blnTragetFreqVal, bool blnMICRCode, string ip_address, string UserID);
        
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContracts.PelroRio_BookSetUp.Customer_Detail[] Get_All_ActiveCustomers(long EntityID);
        
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContracts.PelroRio_BookSetUp.Dealer_Detail[] Get_All_ActiveDealers(long EntityId);
        
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContracts.PelroRio_BookSetUp.Active_Book_Detail[] Get_All_ActiveBooks(long EntityID);
        
        /// <summary>
        /// Takes the same LoginID, BookID and entity id as Get_All_UnMapped_ActiveBooks; the two
        /// are meant to be used as a pair that returns the same row type.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContracts.PelroRio_BookSetUp.Active_Book_Detail[] Get_All_Mapped_ActiveBooks(string LoginID, string BookID, long EntityID);
        
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContracts.PelroRio_BookSetUp.Active_Book_Detail[] Get_All_UnMapped_ActiveBooks(string LoginID, string BookID, long EntityId);
        
        /// <summary>
        /// Pairs with Get_All_Active_UnMappedLogins, which takes identical arguments; the
        /// user-group variant below adds UserGroup as its last argument.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContracts.PelroRio_BookSetUp.Login_Detail[] Get_All_Active_MappedLogins(string BookID, long EntityId);
        
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContracts.PelroRio_BookSetUp.Login_Detail[] Get_All_Active_UnMappedLogins(string BookID, long EntityId);
        
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContracts.PelroRio_BookSetUp.Login_Detail[] GetAllActiveUserGroupSpecificLogins_UnMapped(string BookID, long EntityId, string UserGroup);
        
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContracts.PelroRio_BookSetUp.Customer_Detail[] Get_CustomerName_By_BookName(string BookName);
        
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContracts.PelroRio_BookSetUp.Dealer_Detail[] Get_Dealer_Name_By_BookName(string BookName);
        
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContracts.PelroRio_BookSetUp.Active_Book_Detail[] Get_BookId(string I_strCompare, string Key);
        
        /// <summary>
        /// The identifier type is nested in PelroRio_Identifier. The entity id is a long here,
        /// while DB_UpdateLoginBookAssignment takes the same ObjectInfo array together with an int
        /// entity id.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        bool Update_Book_Assignment(PelroRio.DataContracts.PelroRio_BookSetUp.ObjectInfo[] IA_UdtDealerInfo, PelroRio.DataContracts.PelroRio_BookSetUp.PelroRio_Identifier.ObjectIdentifier I_UdeIdentifer, long I_EntityId);
        
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContracts.PelroRio_BookSetUp.Login_Detail[] Get_All_Logins(long EntityId);
        
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContracts.PelroRio_BookSetUp.Login_Detail[] GetMappedEntityLogins(long EntityId);
        
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContracts.PelroRio_BookSetUp.Login_Detail[] GetUserGroupSpecificLogins(string UserGroup, long EntityId);
        
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContracts.PelroRio_BookSetUp.Active_Book_Detail[] Get_BookName_By_LoginID(string LoginId, long EntityId);
        
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContracts.PelroRio_BookSetUp.Login_Book_detail[] Get_LoginID_BookName_ByBookID(string BookID, long EntityId);
        
        /// <summary>
        /// Takes no arguments, so the answer cannot differ by entity.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        bool Is_BD_Target_Profit_Frequency_And_BD_Target_Profit_Frequency_Column_Exist();
        
        /// <summary>
        /// I_EntityId is an int, so a caller holding a long entity id must narrow it before
        /// calling.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        bool DB_UpdateLoginBookAssignment(PelroRio.DataContracts.PelroRio_BookSetUp.MapAction I_udtMapAction, PelroRio.DataContracts.PelroRio_BookSetUp.ObjectInfo[] IA_UdtDealerInfo, int I_EntityId, string ip_address, string UserID);
        
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContracts.PelroRio_BookSetUp.Active_Book_Detail[] Get_Books_For_BookGroup_Mapping(long I_Entity_ID);
        
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContracts.PelroRio_BookSetUp.Active_Book_Detail[] Get_Find_Book_List(long I_Entity_ID, string BookName);
        
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContracts.PelroRio_BookSetUp.Book_Group[] Get_Book_Group_Details(long I_Entity_ID);
        
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContracts.PelroRio_BookSetUp.Book_Group[] Get_All_Mapped_Books_Of_Book_Group(long I_Entity_ID);
        
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContracts.PelroRio_BookSetUp.Book_Group[] Get_All_Mapped_Sub_Book_Groups(long I_Entity_ID);
        
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContracts.PelroRio_BookSetUp.Book_Group[] Get_FindBookGroup(long I_Entity_ID, string BookGrpName);
        
        [System.ServiceModel.OperationContractAttribute()]
        bool IsBookOrGroupExists(string I_BookGroup, string I_BookName, string I_Parameter, long I_Entity_Id);
        
        /// <summary>
        /// Takes two Book_Group values of the same type, in the first and third positions; swapping
        /// them compiles, so their order must be checked at each call.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        bool Insert_Update_Book_Group_Master(PelroRio.DataContracts.PelroRio_BookSetUp.Book_Group I_IudPreImage, PelroRio.DataContracts.PelroRio_BookSetUp.PelroRio_Enum.InsertUpdateOption I_Option, PelroRio.DataContracts.PelroRio_BookSetUp.Book_Group I_udtBookGroup, string ip_address, string sUser);
        
        /// <summary>
        /// I_Book_Key and I_BookId are adjacent ints, and swapping them compiles. The entity id is
        /// an int here, while Delete_Book_Group takes a long.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        bool Insert_Update_Book_Group_Details(string I_Book_Group_Key, int I_Book_Key, int I_BookId, string I_BookName, int I_Entity_Id, string I_App_User, string ip_address);
        
        [System.ServiceModel.OperationContractAttribute()]
        bool Delete_Book_Group(string I_Book_Group_Key, long I_Entity_ID, string ip_address, string sUser);
        
        /// <summary>
        /// I_Book_Key is a string here, while Insert_Update_Book_Group_Details takes a book key as
        /// an int.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        bool Delete_Book(string I_Book_Key, long I_Entity_ID, string ip_address, string sUser);
        
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContracts.PelroRio_BookSetUp.CounterParty_Master[] Read_CounterParty_Info(int I_EntityId);
        
        /// <summary>
        /// Adds a product string to Read_CounterParty_Info; the audit reads further down follow the
        /// same plain and product-based pattern.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContracts.PelroRio_BookSetUp.CounterParty_Master[] Read_CounterParty_Info_ProductBased(int I_EntityId, string product);
        
        [System.ServiceModel.OperationContractAttribute()]
        bool Insert_CounterParty_Info(PelroRio.DataContracts.PelroRio_BookSetUp.CounterParty_Master I_udtCPTY, string sUser);
        
        /// <summary>
        /// I_strExistingActiveYN is a string, and intSelCP is an int that sits between it and the
        /// entity id.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        bool Delete_CounterParty_Info(string I_strExistingActiveYN, int intSelCP, int I_EntityId, string sUser);
        
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContracts.PelroRio_BookSetUp.Trader_Sales_Portfolio[] Get_Trader_Portfolio();
        
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContracts.PelroRio_BookSetUp.Trader_Sales_Portfolio[] Get_Sales_Portfolio();
        
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContracts.PelroRio_BookSetUp.Get_Location_Name[] Get_LocationName(string EntityId);
        
        /// <summary>
        /// The book id is an int here, while the mapping lookups above take BookID as a string.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        bool ISExistLoginBookAssignment(int I_BookId);
        
        /// <summary>
        /// Takes only the array, with no entity id, user or IP address, unlike the other write
        /// operations in this contract.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        bool update_status(PelroRio.DataContracts.PelroRio_BookSetUp.CounterParty_Master[] objupdate);
        
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContracts.PelroRio_BookSetUp.CounterParty_Master[] DB_Get_CounterParty_Audit_Details(int I_EntityId);
        
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContracts.PelroRio_BookSetUp.CounterParty_Master[] DB_Get_CounterParty_Audit_Details_ProductBased(int I_EntityId, string product);
        
        /// <summary>
        /// Takes a whole CounterParty_Master record, whereas Delete_CounterParty_Info takes
        /// separate ids and flags.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        bool Delete_CounterPartyDetails(PelroRio.DataContracts.PelroRio_BookSetUp.CounterParty_Master I_CounterPatyDetails);
    }
}
