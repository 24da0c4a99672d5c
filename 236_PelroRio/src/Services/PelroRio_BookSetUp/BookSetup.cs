/*
 * Exposes book, book group, login mapping, counterparty, location and portfolio operations as
 * service calls by passing each one to a single shared DB_BookSetUp object. Read methods take the
 * DataTable that the data layer returns and turn its rows into arrays of data-contract types with
 * the ToList extension. Write and check methods hand back the data layer's Boolean unchanged.
 * Every method catches any exception and rethrows only its innermost message, in most methods as a
 * FaultException, so the client sees a service fault and not the server's exception. The readers
 * handle empty results in different ways: some turn zero rows into null, while others pass an
 * empty table to ToList.
 */
using System;
using System.Linq;
using System.Data.Sql;
using System.Data;
using System.Data.SqlClient;
using System.ServiceModel;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.DB_Provider.DB_PelroRio_BookSetUp;
using PelroRio.DataContracts.PelroRio_BookSetUp;
using static PelroRio.DataContracts.PelroRio_BookSetUp.PelroRio_Identifier;

namespace PelroRio.Services.PelroRio_BookSetUp
{
    /// <summary>
    /// Service implementation of IBookSetUp. It keeps no state of its own beyond the data-access
    /// field, so each method is an independent pass-through that converts the data layer's results
    /// and errors into service-facing ones.
    /// </summary>
    public class BookSetup : IBookSetUp
    {
        /// <summary>
        /// The only collaborator. It is created together with each BookSetup instance, so every
        /// call made on one instance goes through this same object.
        /// </summary>
        private DB_BookSetUp ODB_BookSetUp = new DB_BookSetUp();
        
        /// <summary>
        /// Maps each row from DB_Set_Currency_Control to a Currency_Pair. A null table and a table
        /// with zero rows both end in null, so callers must test for null rather than for an empty
        /// array.
        /// </summary>
        public Currency_Pair[] Get_Currency_Pair()
        {

            DataTable dtbl = null;
            try
            {
                dtbl = ODB_BookSetUp.DB_Set_Currency_Control();

                if (dtbl != null)
                {
                    // The row count is checked before mapping so that "no data" reaches the client
                    // as null and never as a zero-length array.
                    if (dtbl.Rows.Count > 0)
                    {
                        return dtbl.ToList<Currency_Pair>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                // GetBaseException follows InnerException down to the innermost exception. If the
                // data layer wraps an error, the client receives the underlying message and not
                // the wrapper's. Only the text crosses the service boundary, not the type or the
                // stack.
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// The column name, table name and I_blnWhere text go to DB_Read_All_Names unchanged, and
        /// each returned row becomes a CounterParty_Master_Table. Whatever those strings select is
        /// decided entirely by the data layer.
        /// </summary>
        public CounterParty_Master_Table[] Get_All_Names_From_CounterParty(string Column_Name, string TableName, string I_blnWhere)
        {

            DataTable dtbl = null;
            try
            {
                dtbl = ODB_BookSetUp.DB_Read_All_Names(Column_Name, TableName, I_blnWhere);

                if (dtbl != null)
                {
                    if (dtbl.Rows.Count > 0)
                    {
                        return dtbl.ToList<CounterParty_Master_Table>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Runs the same DB_Read_All_Names read as Get_All_Names_From_CounterParty but maps the
        /// rows to Active_Book_Detail. A non-null result means at least one row came back. Null
        /// means either zero rows or a null table.
        /// </summary>
        public Active_Book_Detail[] Check_Duplicate_Book_Name(string Column_Name, string TableName, string I_blnWhere)
        {

            DataTable dtbl = null;
            try
            {
                dtbl = ODB_BookSetUp.DB_Read_All_Names(Column_Name, TableName, I_blnWhere);

                if (dtbl != null)
                {
                    if (dtbl.Rows.Count > 0)
                    {
                        return dtbl.ToList<Active_Book_Detail>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Reads matching books for the name and entity through DB_Check_Duplicate_Book. Because
        /// zero rows become null, a caller can treat null as "nothing found" and a non-null array
        /// as the matching rows.
        /// </summary>
        public Active_Book_Detail[] Check_Duplicate_Book(string BookName, string EntityID)
        {

            DataTable dtbl = null;
            try
            {
                dtbl = ODB_BookSetUp.DB_Check_Duplicate_Book(BookName, EntityID);

                if (dtbl != null)
                {
                    if (dtbl.Rows.Count > 0)
                    {
                        return dtbl.ToList<Active_Book_Detail>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Both flags and the entity go to the data layer unchanged. This method has no row-count
        /// check, so a zero-row table is passed to ToList instead of becoming null. Only a null
        /// table gives null.
        /// </summary>
        public BookDetail_Table[] Get_Book_Details(bool blnTargetFqVal, long EntityId, bool blnMICRCode)
        {
            DataTable dtbl = null;
            try
            {

                dtbl = ODB_BookSetUp.DB_Read_Book_Details(blnTargetFqVal, EntityId, blnMICRCode);



                if (dtbl != null)
                {
                    return dtbl.ToList<BookDetail_Table>().ToArray();
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// IUDType selects insert or update in the data layer. The two flags, the IP address and
        /// the user ID are forwarded together with the BookDetail.
        /// </summary>
        public bool Insert_Update_BookDetails(PelroRio_Enum.InsertUpdateOption IUDType, BookDetail I_udtBookDetails, bool blnTragetFreqVal, bool blnMICRCode, string ip_address, string UserID)
        {
            try
            {
                // The if/else returns the data layer's Boolean unchanged. A false result is passed
                // back as is and is not turned into a fault.
                if (ODB_BookSetUp.DB_Insert_Update_BookDetails(IUDType, I_udtBookDetails, blnTragetFreqVal, blnMICRCode, ip_address, UserID))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Returns DB_Check_Duplicate_BookCode's answer for this code, name and entity without
        /// change. What counts as a duplicate is decided inside that data-layer method.
        /// </summary>
        public Boolean Check_Duplicate_BookCode(string BookCode, string BookName, string EntityID)
        {
            try
            {
                return ODB_BookSetUp.DB_Check_Duplicate_BookCode(BookCode, BookName, EntityID);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Active customers for one entity, one Customer_Detail per row. Zero rows and a null table
        /// both give null.
        /// </summary>
        public Customer_Detail[] Get_All_ActiveCustomers(long EntityID)
        {
            DataTable dtbl = null;
            try
            {
                dtbl = ODB_BookSetUp.DB_GetAllActiveCustomers(EntityID);
                if (dtbl != null)
                {
                    if (dtbl.Rows.Count > 0)
                    {
                        return dtbl.ToList<Customer_Detail>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Same shape as Get_All_ActiveCustomers but for dealers, mapped to Dealer_Detail. Zero
        /// rows and a null table both give null.
        /// </summary>
        public Dealer_Detail[] Get_All_ActiveDealers(long EntityId)
        {
            DataTable dtbl = null;
            try
            {
                dtbl = ODB_BookSetUp.DB_GetAllActiveDealers(EntityId);
                if (dtbl != null)
                {
                    if (dtbl.Rows.Count > 0)
                    {
                        return dtbl.ToList<Dealer_Detail>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }

        }

        /// <summary>
        /// Active books for the entity as Active_Book_Detail. Zero rows give null here, unlike
        /// Get_Books_For_BookGroup_Mapping, which has no row check.
        /// </summary>
        public Active_Book_Detail[] Get_All_ActiveBooks(long EntityID)
        {
            DataTable dtbl = null;
            try
            {
                dtbl = ODB_BookSetUp.DB_GetAllActiveBooks(EntityID);
                if (dtbl != null)
                {
                    if (dtbl.Rows.Count > 0)
                    {
                        return dtbl.ToList<Active_Book_Detail>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Books already tied to the login and book filter within the entity. Zero rows become
        /// null.
        /// </summary>
        public Active_Book_Detail[] Get_All_Mapped_ActiveBooks(string LoginID, string BookID, long EntityID)
        {
            DataTable dtbl = null;
            try
            {
                dtbl = ODB_BookSetUp.DB_GetAllActiveBooks_Mapped(LoginID, BookID, EntityID);
                if (dtbl != null)
                {
                    if (dtbl.Rows.Count > 0)
                    {
                        return dtbl.ToList<Active_Book_Detail>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// The unmapped counterpart of Get_All_Mapped_ActiveBooks, but without a row-count check.
        /// For the same inputs, an empty mapped result is null while an empty unmapped result comes
        /// from ToList on a zero-row table.
        /// </summary>
        public Active_Book_Detail[] Get_All_UnMapped_ActiveBooks(string LoginID, string BookID, long EntityId)
        {
            DataTable dtbl = null;
            try
            {
                dtbl = ODB_BookSetUp.DB_GetAllActiveBooks_UnMapped(LoginID, BookID, EntityId);
                if (dtbl != null)
                {
                    return dtbl.ToList<Active_Book_Detail>().ToArray();
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }


        /// <summary>
        /// Logins mapped to the book in the entity, as Login_Detail. Zero rows give null.
        /// </summary>
        public Login_Detail[] Get_All_Active_MappedLogins(string BookID, long EntityId)
        {
            DataTable dtbl = null;
            try
            {
                dtbl = ODB_BookSetUp.DB_GetAllActiveLogins_Mapped(BookID, EntityId);
                if (dtbl != null)
                {
                    if (dtbl.Rows.Count > 0)
                    {
                        return dtbl.ToList<Login_Detail>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Logins not mapped to the book, mapped the same way as Get_All_Active_MappedLogins, with
        /// null on zero rows.
        /// </summary>
        public Login_Detail[] Get_All_Active_UnMappedLogins(string BookID, long EntityId)
        {
            DataTable dtbl = null;
            try
            {
                dtbl = ODB_BookSetUp.DB_GetAllActiveLogins_UnMapped(BookID, EntityId);
                if (dtbl != null)
                {
                    if (dtbl.Rows.Count > 0)
                    {
                        return dtbl.ToList<Login_Detail>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Like Get_All_Active_UnMappedLogins, but the UserGroup string is also passed to the data
        /// layer, so the unmapped list is narrowed to that group there.
        /// </summary>
        public Login_Detail[] GetAllActiveUserGroupSpecificLogins_UnMapped(string BookID, long EntityId, string UserGroup)
        {
            DataTable dtbl = null;
            try
            {
                dtbl = ODB_BookSetUp.DB_GetAllActiveUserGroupSpecificLogins_UnMapped(BookID, EntityId, UserGroup);
                if (dtbl != null)
                {
                    if (dtbl.Rows.Count > 0)
                    {
                        return dtbl.ToList<Login_Detail>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }


        /// <summary>
        /// Looked up by book name alone, with no entity argument. Any entity scoping therefore
        /// depends on the data layer or on the name itself.
        /// </summary>
        public Customer_Detail[] Get_CustomerName_By_BookName(string BookName)
        {
            DataTable dtbl = null;
            try
            {
                dtbl = ODB_BookSetUp.DB_GetCustomerName_ByBookName(BookName);
                if (dtbl != null)
                {
                    if (dtbl.Rows.Count > 0)
                    {
                        return dtbl.ToList<Customer_Detail>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Dealer counterpart of Get_CustomerName_By_BookName, also keyed only by book name. Zero
        /// rows give null.
        /// </summary>
        public Dealer_Detail[] Get_Dealer_Name_By_BookName(string BookName)
        {
            DataTable dtbl = null;
            try
            {
                dtbl = ODB_BookSetUp.DB_GetDealerName_ByBookName(BookName);
                if (dtbl != null)
                {
                    if (dtbl.Rows.Count > 0)
                    {
                        return dtbl.ToList<Dealer_Detail>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// I_strCompare and Key go to DB_GetBookId unchanged. Both guards here test the table for
        /// null, so a zero-row table still reaches ToList and is not turned into null.
        /// </summary>
        public Active_Book_Detail[] Get_BookId(string I_strCompare, string Key)
        {
            DataTable dtbl = null;
            try
            {
                dtbl = ODB_BookSetUp.DB_GetBookId(I_strCompare, Key);
                if (dtbl != null)
                {
                    if (dtbl != null)
                    {
                        return dtbl.ToList<Active_Book_Detail>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }


        }

        /// <summary>
        /// Forwards the ObjectInfo array, the identifier and the entity to DB_UpdateBookAssignment
        /// and returns its Boolean unchanged.
        /// </summary>
        public Boolean Update_Book_Assignment(ObjectInfo[] IA_UdtDealerInfo, ObjectIdentifier I_UdeIdentifer, long I_EntityId)
        {
            try
            {
                if (ODB_BookSetUp.DB_UpdateBookAssignment(IA_UdtDealerInfo, I_UdeIdentifer, I_EntityId))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Unlike most methods here, the innermost message is rethrown as a plain Exception
                // rather than a FaultException.
                throw new Exception(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// All logins for the entity, not only mapped or active ones as far as this method filters.
        /// Zero rows give null.
        /// </summary>
        public Login_Detail[] Get_All_Logins(long EntityId)
        {
            DataTable dtbl = null;
            try
            {
                dtbl = ODB_BookSetUp.DB_GetAllLogins(EntityId);
                if (dtbl != null)
                {
                    if (dtbl.Rows.Count > 0)
                    {
                        return dtbl.ToList<Login_Detail>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Logins returned by DBGetMappedEntityLogins for the entity. Zero rows give null.
        /// </summary>
        public Login_Detail[] GetMappedEntityLogins(long EntityId)
        {
            DataTable dtbl = null;
            try
            {
                dtbl = ODB_BookSetUp.DBGetMappedEntityLogins(EntityId);
                if (dtbl != null)
                {
                    if (dtbl.Rows.Count > 0)
                    {
                        return dtbl.ToList<Login_Detail>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// No row-count check, so an empty result for the user group goes through ToList. Only a
        /// null table gives null.
        /// </summary>
        public Login_Detail[] GetUserGroupSpecificLogins(string UserGroup, long EntityId)
        {
            DataTable dtbl = null;
            try
            {
                dtbl = ODB_BookSetUp.DB_GetUserGroupSpecificLogins(UserGroup, EntityId);
                if (dtbl != null)
                {
                    return dtbl.ToList<Login_Detail>().ToArray();
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Books for the login within the entity, mapped to Active_Book_Detail. Zero rows give
        /// null.
        /// </summary>
        public Active_Book_Detail[] Get_BookName_By_LoginID(string LoginId, long EntityId)
        {
            DataTable dtbl = null;
            try
            {
                dtbl = ODB_BookSetUp.DB_GetByBookName_LoginID(LoginId, EntityId);
                if (dtbl != null)
                {
                    if (dtbl.Rows.Count > 0)
                    {
                        return dtbl.ToList<Active_Book_Detail>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Maps to Login_Book_detail, which carries login and book name together. As in Get_BookId,
        /// both guards test for null, so a zero-row table reaches ToList.
        /// </summary>
        public Login_Book_detail[] Get_LoginID_BookName_ByBookID(string BookID, long EntityId)
        {
            DataTable dtbl = null;
            try
            {
                dtbl = ODB_BookSetUp.DB_GetLoginID_ByBookName(BookID, EntityId);
                if (dtbl != null)
                {
                    if (dtbl != null)
                    {
                        return dtbl.ToList<Login_Book_detail>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Returns the data layer's Boolean about those columns unchanged. Callers can use it
        /// before relying on the target-frequency values that Get_Book_Details and
        /// Insert_Update_BookDetails take as flags.
        /// </summary>
        public Boolean Is_BD_Target_Profit_Frequency_And_BD_Target_Profit_Frequency_Column_Exist()
        {
            try
            {
                if (ODB_BookSetUp.Is_BD_Target_Profit_Frequency_And_BD_Target_Profit_Frequency_Column_Exist())
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// A service method despite its DB_ prefix. It passes the map action, the object list, the
        /// entity and the audit fields to the data method of the same name and returns its result
        /// as is. The entity id is an int here, while most methods take a long.
        /// </summary>
        public Boolean DB_UpdateLoginBookAssignment(MapAction I_udtMapAction, ObjectInfo[] IA_UdtDealerInfo, int I_EntityId, string ip_address, string UserID)
        {
            Boolean blnReturn = false;
            try
            {
                blnReturn = ODB_BookSetUp.DB_UpdateLoginBookAssignment(I_udtMapAction, IA_UdtDealerInfo, I_EntityId, ip_address, UserID);
                return blnReturn;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Passes the table straight to ToList with no null or row check. How an empty or null
        /// table is handled therefore rests on the data layer and the ToList extension.
        /// </summary>
        public Active_Book_Detail[] Get_Books_For_BookGroup_Mapping(long I_Entity_ID)
        {
            try
            { return (ODB_BookSetUp.DB_Get_Book_Details(I_Entity_ID)).ToList<Active_Book_Detail>().ToArray(); }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Searches books in the entity by BookName. The matching rule is the data layer's. Like
        /// the other book-group readers, it has no null or row check.
        /// </summary>
        public Active_Book_Detail[] Get_Find_Book_List(long I_Entity_ID, string BookName)
        {
            try
            { return (ODB_BookSetUp.DB_Get_Find_Book_List(I_Entity_ID, BookName)).ToList<Active_Book_Detail>().ToArray(); }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Book group records for the entity as Book_Group. It maps without checks, the same way as
        /// Get_Books_For_BookGroup_Mapping.
        /// </summary>
        public Book_Group[] Get_Book_Group_Details(long I_Entity_ID)
        {
            try
            { return (ODB_BookSetUp.DB_Get_Book_Group_Details(I_Entity_ID)).ToList<Book_Group>().ToArray(); }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Returns group-to-book mappings as Book_Group rows, so one group may appear once for each
        /// mapped book.
        /// </summary>
        public Book_Group[] Get_All_Mapped_Books_Of_Book_Group(long I_Entity_ID)
        {
            try
            { return (ODB_BookSetUp.DB_Get_All_Mapped_Books_Of_Book_Group(I_Entity_ID)).ToList<Book_Group>().ToArray(); }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Group-to-sub-group mappings for the entity, mapped to Book_Group like the other group
        /// readers.
        /// </summary>
        public Book_Group[] Get_All_Mapped_Sub_Book_Groups(long I_Entity_ID)
        {
            try
            { return (ODB_BookSetUp.DB_Get_All_Mapped_Sub_Book_Groups(I_Entity_ID)).ToList<Book_Group>().ToArray(); }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Searches book groups by BookGrpName within the entity. The rows are mapped without a
        /// null or row check.
        /// </summary>
        public Book_Group[] Get_FindBookGroup(long I_Entity_ID, string BookGrpName)
        {
            try
            { return (ODB_BookSetUp.DB_Get_FindBookGroup(I_Entity_ID, BookGrpName)).ToList<Book_Group>().ToArray(); }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// The group name, book name and I_Parameter go together to DB_IsBookOrGroupExists. Which
        /// of the names is tested is left to the data layer, and its Boolean is returned as is.
        /// </summary>
        public Boolean IsBookOrGroupExists(string I_BookGroup, string I_BookName, string I_Parameter, long I_Entity_Id)
        {
            try
            { return (ODB_BookSetUp.DB_IsBookOrGroupExists(I_BookGroup, I_BookName, I_Parameter, I_Entity_Id)); }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Both Book_Group objects, I_IudPreImage and I_udtBookGroup, are forwarded with the
        /// option, IP address and user, so the data layer receives the earlier and the new group
        /// state in one call.
        /// </summary>
        public Boolean Insert_Update_Book_Group_Master(Book_Group I_IudPreImage, PelroRio_Enum.InsertUpdateOption I_Option, Book_Group I_udtBookGroup, string ip_address, string sUser)
        {
            try
            { return (ODB_BookSetUp.DB_Insert_Update_Book_Group_Master(I_IudPreImage, I_Option, I_udtBookGroup, ip_address, sUser)); }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Adds or updates one book's membership in the group identified by I_Book_Group_Key. The
        /// book key, book id, name, entity and user are all passed through.
        /// </summary>
        public Boolean Insert_Update_Book_Group_Details(string I_Book_Group_Key, int I_Book_Key, int I_BookId, string I_BookName, int I_Entity_Id, string I_App_User, string ip_address)
        {
            try
            { return (ODB_BookSetUp.DB_Insert_Update_Book_Group_Details(I_Book_Group_Key, I_Book_Key, I_BookId, I_BookName, I_Entity_Id, I_App_User, ip_address)); }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Deletes the group identified by I_Book_Group_Key, passing the IP address and user with
        /// the request. The result is the data layer's Boolean.
        /// </summary>
        public Boolean Delete_Book_Group(string I_Book_Group_Key, long I_Entity_ID, string ip_address, string sUser)
        {
            try
            { return (ODB_BookSetUp.DB_Delete_Book_Group(I_Book_Group_Key, I_Entity_ID, ip_address, sUser)); }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Deletes the book identified by I_Book_Key in the same way as Delete_Book_Group.
        /// </summary>
        public Boolean Delete_Book(string I_Book_Key, long I_Entity_ID, string ip_address, string sUser)
        {
            try
            { return (ODB_BookSetUp.DB_Delete_Book(I_Book_Key, I_Entity_ID, ip_address, sUser)); }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Passes an empty product string to DB_Read_CounterParty_Info. That argument is the only
        /// difference from Read_CounterParty_Info_ProductBased, and both map rows to
        /// CounterParty_Master.
        /// </summary>
        public CounterParty_Master[] Read_CounterParty_Info(int I_EntityId)
        {
            try
            { return (ODB_BookSetUp.DB_Read_CounterParty_Info(I_EntityId, "")).ToList<CounterParty_Master>().ToArray(); }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Same data call as Read_CounterParty_Info, but with the caller's product string in place
        /// of the empty one.
        /// </summary>
        public CounterParty_Master[] Read_CounterParty_Info_ProductBased(int I_EntityId, string product)
        {
            try
            { return (ODB_BookSetUp.DB_Read_CounterParty_Info(I_EntityId, product)).ToList<CounterParty_Master>().ToArray(); }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Forwards the counterparty record and the user to the data layer and returns its Boolean.
        /// </summary>
        public Boolean Insert_CounterParty_Info(CounterParty_Master I_udtCPTY, string sUser)
        {
            try
            { return (ODB_BookSetUp.DB_Insert_CounterParty_Info(I_udtCPTY, sUser)); }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// intSelCP and I_strExistingActiveYN go with the entity and user to
        /// DB_Delete_CounterParty_Info. The result is returned unchanged.
        /// </summary>
        public Boolean Delete_CounterParty_Info(string I_strExistingActiveYN, int intSelCP, int I_EntityId, string sUser)
        {
            try
            { return (ODB_BookSetUp.DB_Delete_CounterParty_Info(I_strExistingActiveYN, intSelCP, I_EntityId, sUser)); }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Trader portfolios, with no entity argument, so the result is not scoped by this method.
        /// </summary>
        public Trader_Sales_Portfolio[] Get_Trader_Portfolio()
        {
            try
            { return (ODB_BookSetUp.DB_Get_Trader_Portfolio()).ToList<Trader_Sales_Portfolio>().ToArray(); }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Sales portfolios, mapped to the same Trader_Sales_Portfolio type that
        /// Get_Trader_Portfolio uses.
        /// </summary>
        public Trader_Sales_Portfolio[] Get_Sales_Portfolio()
        {
            try
            { return (ODB_BookSetUp.DB_Get_Sales_Portfolio()).ToList<Trader_Sales_Portfolio>().ToArray(); }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }


        /// <summary>
        /// Takes the entity id as a string, unlike most methods here. Zero rows and a null table
        /// both give null.
        /// </summary>
        public Get_Location_Name[] Get_LocationName(string EntityId)
        {
            DataTable dtbl = null;
            try
            {
                dtbl = ODB_BookSetUp.DB_Get_LocationName(EntityId);
                if (dtbl != null)
                {
                    if (dtbl.Rows.Count > 0)
                    {
                        return dtbl.ToList<Get_Location_Name>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Returns whether the data layer reports any login assignment for the book id.
        /// </summary>
        public Boolean ISExistLoginBookAssignment(int I_BookId)
        {
            try
            { return (ODB_BookSetUp.DB_ISExistLoginBookAssignment(I_BookId)); }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Sends the whole CounterParty_Master array to DB_update_status in one call and returns
        /// its Boolean.
        /// </summary>
        public Boolean update_status(CounterParty_Master[] objupdate)
        {
            try
            {
                if (ODB_BookSetUp.DB_update_status(objupdate))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                // As in Update_Book_Assignment, the innermost message is rethrown as a plain
                // Exception rather than a FaultException.
                throw new Exception(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Audit rows for counterparties, with an empty product string. This mirrors
        /// Read_CounterParty_Info.
        /// </summary>
        public CounterParty_Master[] DB_Get_CounterParty_Audit_Details(int I_EntityId)
        {
            try
            {
                return (ODB_BookSetUp.DB_Get_CounterParty_Audit_Details(I_EntityId, "")).ToList<CounterParty_Master>().ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Product-scoped form of DB_Get_CounterParty_Audit_Details. It passes the caller's product
        /// instead of the empty string.
        /// </summary>
        public CounterParty_Master[] DB_Get_CounterParty_Audit_Details_ProductBased(int I_EntityId, string product)
        {
            try
            {
                return (ODB_BookSetUp.DB_Get_CounterParty_Audit_Details(I_EntityId, product)).ToList<CounterParty_Master>().ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Forwards one CounterParty_Master to DB_Delete_CounterPartyDetails and returns its
        /// Boolean unchanged.
        /// </summary>
        public Boolean Delete_CounterPartyDetails(CounterParty_Master I_CounterPatyDetails)
        {
            try
            {
                return ODB_BookSetUp.DB_Delete_CounterPartyDetails(I_CounterPatyDetails);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
    }
}
