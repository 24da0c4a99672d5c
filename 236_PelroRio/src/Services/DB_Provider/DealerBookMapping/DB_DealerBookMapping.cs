/*
 * Builds and runs SQL for mapping dealers to books. Read methods return DataTables of dealers,
 * books and the entities linked to a login, each filtered by entity and by an activation flag of
 * 0. Write methods change the single BookName column of a DealerDetails row, so a dealer is tied
 * to at most one book; mapping stores the book name and unmapping stores ''. Each write runs in
 * three steps between BeginTransaction and a commit or rollback: first an audit INSERT...SELECT
 * into DealerDetails_Log that copies the dealer row as it stands ("O"), then the UPDATE, then a
 * second audit copy ("N"). The two audit helpers build that INSERT text and fill the caller's
 * parameter array. Every method turns any exception into a FaultException carrying the innermost
 * message, and clears the shared fields in finally.
 */
using System;
using System.Data;
using PelroRio.SVCLib.Core.DB;
using System.Data.SqlClient;
using System.Text;
using System.ServiceModel;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;



namespace PelroRio.Services.DB_Provider.DealerBookMapping
{
    /// <summary>
    /// Every method reads and writes the two fields below. Each method assigns them at its start
    /// and sets them to null in finally, so no query text or accessor carries over from one call to
    /// the next.
    /// </summary>
    class DB_DealerBookMapping
    {
        /// <summary>
        /// Holds the query text of the current method. The audit helpers also set this field to
        /// null in their finally, so a caller that keeps building SQL after calling a helper must
        /// create a new StringBuilder first, as the write methods do.
        /// </summary>
        StringBuilder SQL;
        /// <summary>
        /// Database accessor for the current call, taken from the factory by database name: DCD for
        /// every method except DB_Get_LoginEntity, which uses Common. The write methods fetch a
        /// fresh accessor again at some points inside their transaction.
        /// </summary>
        IFINIQDBAccess oConn;

        #region Dealer Book Mapping tool4

        /// <summary>
        /// It gets the Dealer Name for the selected entity.
        /// </summary>
        /// <param name="EntityID"></param>
        /// <returns></returns>
        internal System.Data.DataTable DB_GET_Dealer_Name(string EntityID)
        {
            // Returns DealerId and DealerName for every dealer of the entity whose
            // DealerActivationFlag is 0, sorted by DealerName. The query has no condition on
            // BookName.
            try
            {
                SQL = new StringBuilder();
                // Only the entity id is bound as a parameter. The database part of the table name
                // comes from PELRORIO_DBN.Instance().DCDDBName and is joined into the text,
                // followed by whatever DB_Com_Methods.WNLC() returns.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                System.Data.IDbDataParameter[] oP = new IDbDataParameter[1];
                oP[0] = oConn.GetINParameter("@EntityID", EntityID, DbType.String);
                //This query also select Dealerentity which is associated with other book
                SQL.AppendLine("SELECT DealerId,DealerName  FROM " + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails " + DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE Dealer_Entity_Id = @EntityID AND DealerActivationFlag = 0  ORDER BY DealerName");
                // GetDataTable runs the text with oP. The two selected columns, in this order, are
                // what callers receive.
                return oConn.GetDataTable(SQL.ToString(), oP);
            }
            catch (Exception fltException)
            { throw new FaultException(fltException.GetBaseException().Message); }
            finally
            { oConn = null; SQL = null; }
        }

        #endregion

        #region Dealer Book Mapping tool2

        /// <summary>
        /// It gets loginuser entity.
        /// </summary>
        /// <param name="LoginID"></param>
        /// <returns></returns>
        internal DataTable DB_Get_LoginEntity(string LoginID)
        {

            // Selects every column of VW_Entity_Mapped_To_Login for the rows whose Member_Id
            // equals the login id, ordered by entity_name.
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] oP = new IDbDataParameter[1];
                oP[0] = oConn.GetINParameter("@LoginID", LoginID, DbType.String);
                // SELECT * means the shape of the returned table follows the view's definition.
                // Any caller that reads these columns by name depends on that view.
                SQL.AppendLine("Select * from " + PELRORIO_DBN.Instance().CommonDBName + "..VW_Entity_Mapped_To_Login " + DB_Com_Methods.WNLC() + " ");
                
                SQL.AppendLine(" WHERE Member_Id = @LoginID ");
                SQL.AppendLine(" ORDER BY entity_name");
                return oConn.GetDataTable(SQL.ToString(), oP);
            }
            catch (Exception fltException)
            { throw new FaultException(fltException.GetBaseException().Message); }
            finally
            { oConn = null; SQL = null; }
        }

        #endregion
   
        #region "MappedBooks tool1"
        /// <summary>
        /// It gets the Mapped Books.
        /// </summary>
        /// <param name="strEntityID"></param>
        /// <param name="strfind"></param>
        /// <returns></returns>
        internal DataTable DB_Get_MappedBooks(string strEntityID, string strfind)
        {
            // Returns the BookName a dealer is mapped to. A row comes back only when both the
            // dealer and the book are active (flag 0) and both belong to the given entity.
            try
            {
                SQL = new StringBuilder();
                IDbDataParameter[] oP = new IDbDataParameter[2];

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                oP[0] = oConn.GetINParameter("@strEntityID", Core_String.gFixSQLString(strEntityID), DbType.String);
                // @strfind is compared with DD.DealerId, so this argument must be a dealer id, not
                // a search pattern; no wildcards are added here.
                oP[1] = oConn.GetINParameter("@strfind", Core_String.gFixSQLString(strfind), DbType.String);

                // The inner join on BookName drops any dealer whose BookName is '' or names no row
                // in BookDetails. A dealer that has been unmapped therefore produces an empty
                // result.
                SQL.AppendLine("SELECT DD.BookName  FROM " + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails DD" + DB_Com_Methods.WNLC() + " INNER JOIN " + PELRORIO_DBN.Instance().DCDDBName + "..BookDetails BD" + DB_Com_Methods.WNLC() + " ON DD.BookName=BD.BookName  ");
                
                SQL.AppendLine("  WHERE DD.DealerId = @strfind AND DD.DealerActivationFlag=0 AND BD.BookActivationFlag=0");
                // The same @strEntityID is checked on both tables, so a dealer whose BookName
                // points at another entity's book is not returned.
                SQL.AppendLine(" AND DD.Dealer_Entity_Id = @strEntityID AND BD.Book_Entity_Id = @strEntityID ");
              
                return oConn.GetDataTable(SQL.ToString(), oP);
            }
            catch (Exception fltException)
            { throw new FaultException(fltException.GetBaseException().Message); }
            finally
            { oConn = null; SQL = null; }
        }
        #endregion
    

        #region "Unmapped Books tool1 "

        /// <summary>
        /// It gets the unmapped books.
        /// </summary>
        /// <param name="strEntityID"></param>
        /// <param name="Dealer_Id"></param>
        /// <returns></returns>
        internal DataTable Get_UnMappedBooks(string strEntityID,string Dealer_Id)
        {
            // Returns the names of the entity's active books, minus any book named in the dealer's
            // own DealerDetails rows for that entity. Example: books B1, B2 and B3 with the dealer
            // mapped to B2 returns B1 and B3. If the dealer's BookName is '', all three are
            // returned.
            try
            {
                SQL = new StringBuilder();
                IDbDataParameter[] oP = new IDbDataParameter[3];
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                SQL.AppendLine("SELECT BookName  FROM ");
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().DCDDBName + "..BookDetails" + DB_Com_Methods.WNLC());
                //Where Condition below added for the enhancement CR_Side_Change to display activated books only
                SQL.AppendLine(" WHERE BookActivationFlag=0 AND Book_Entity_ID=@strEntityID1 ");
                // The subquery's coalesce turns a NULL BookName into ''. In SQL, a NULL inside a
                // NOT IN list makes the test unknown for every outer row, which would empty the
                // result.
                SQL.AppendLine(" AND  BookName NOT IN (");
                SQL.AppendLine("SELECT coalesce(BookName,'')  FROM " + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails" + DB_Com_Methods.WNLC() + " WHERE DealerId=@Dealer_Id  and Dealer_Entity_Id =@strEntityID ");
                SQL.AppendLine(")");
                SQL.AppendLine("order by BookName");
                // The entity id is bound under two names: @strEntityID1 for the outer query and
                // @strEntityID for the subquery. Each name must have its own entry in the
                // three-slot array.
                oP[0] = oConn.GetINParameter("@strEntityID1", Core_String.gFixSQLString(strEntityID), DbType.String);
                oP[1] = oConn.GetINParameter("@Dealer_Id", Core_String.gFixSQLString(Dealer_Id), DbType.String);
                oP[2] = oConn.GetINParameter("@strEntityID", strEntityID, DbType.String);
                return oConn.GetDataTable(SQL.ToString(), oP);
            }
            catch (Exception fltException)
            { throw new FaultException(fltException.GetBaseException().Message); }
            finally
            { oConn = null; SQL = null; }
        }
        #endregion

        #region "Get book list"
        /// <summary>
        /// It gets the activated books of the entity.
        /// </summary>
        /// <param name="strEntityID"></param>
        /// <returns></returns>
        internal DataTable Get_Book_List(string strEntityID)
        {
            // Returns BookId and BookName of every active book of the entity, sorted by name, with
            // no regard to which dealers point at them.
            try
            {
                SQL = new StringBuilder();
                System.Data.IDbDataParameter[] oP = new IDbDataParameter[1];
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                oP[0] = oConn.GetINParameter("@strEntityID", strEntityID, DbType.String);
                SQL.AppendLine("SELECT BookId,BookName  FROM " + PELRORIO_DBN.Instance().DCDDBName + "..BookDetails" + DB_Com_Methods.WNLC());
                //Where Condition below added for the enhancement CR_Side_Change to display activated books only
                SQL.AppendLine(" WHERE Book_Entity_Id = @strEntityID AND BookActivationFlag=0 ORDER BY BookName");
       
                return oConn.GetDataTable(SQL.ToString(), oP);
            }
            catch (Exception fltException)
            { throw new FaultException(fltException.GetBaseException().Message); }
            finally
            { oConn = null; SQL = null; }
        }
        #endregion

        #region "Get map dealer for book"
        /// <summary>
        /// This method select the Mapped Dealer for the selected Book
        /// </summary>
        /// <param name="strEntityID"></param>
        /// <param name="strfind"></param>
        /// <returns></returns>
        internal System.Data.DataTable Get_MappedDealerForBook(string strEntityID, string strfind)
        {
            // Lists the active dealers of the entity whose BookName equals the given book, which
            // are the dealers currently mapped to it.
            try
            {
                SQL = new StringBuilder();
                System.Data.IDbDataParameter[] oP = new IDbDataParameter[2];
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                SQL.AppendLine("SELECT DealerId,DealerName  FROM " + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails" + DB_Com_Methods.WNLC());
                // This is an exact comparison. Unlike the search methods, no % wildcards are added
                // to @strfind.
                SQL.AppendLine("  WHERE BookName = @strfind ");
                SQL.AppendLine("  AND Dealer_Entity_Id = @strEntityID AND DealerActivationFlag=0 ORDER BY DealerName");
                oP[0] = oConn.GetINParameter("@strEntityID", Core_String.gFixSQLString(strEntityID).ToString(), DbType.String);
                oP[1] = oConn.GetINParameter("@strfind", Core_String.gFixSQLString(strfind).ToString(), DbType.String);
                
                return oConn.GetDataTable(SQL.ToString(), oP);
            }
            catch (Exception fltException)
            { throw new FaultException(fltException.GetBaseException().Message); }
            finally
            { oConn = null; SQL = null; }
        }
        #endregion
       
        #region "Get Unmapped dealer list"

        /// <summary>
        /// This method select the Dealer which are not mapped for the selected Book
        /// </summary>
        /// <param name="strEntityID"></param>
        /// <param name="selected_book"></param>
        /// <returns></returns>
        internal System.Data.DataTable Get_UnmappedDealerList(string strEntityID, string selected_book)
        {
            // Lists the entity's active dealers whose BookName differs from the selected book.
            // This covers dealers mapped to other books and dealers unmapped to ''.
            try
            {
                SQL = new StringBuilder();
                System.Data.IDbDataParameter[] oP = new IDbDataParameter[2];
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                SQL.AppendLine("SELECT DealerId,DealerName  FROM " + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails" + DB_Com_Methods.WNLC());
                // In SQL, a NULL BookName compared with <> is not true, so dealers whose BookName
                // is NULL are left out. The unmap methods in this class write '', so dealers they
                // unmap do appear here.
                SQL.AppendLine(" WHERE BookName <>@selected_book");
                SQL.AppendLine(" AND Dealer_Entity_Id = @strEntityID AND DealerActivationFlag=0 ORDER BY DealerName ");
                oP[0] = oConn.GetINParameter("@strEntityID", Core_String.gFixSQLString(strEntityID).ToString(), DbType.String);
                oP[1] = oConn.GetINParameter("@selected_book", Core_String.gFixSQLString(selected_book).ToString(), DbType.String);

                return oConn.GetDataTable(SQL.ToString(), oP);
            }
            catch (Exception fltException)
            { throw new FaultException(fltException.GetBaseException().Message); }
            finally
            { oConn = null; SQL = null; }
        }
        #endregion

        #region "Get Dealer Name Tool3"
        /// <summary>
        /// It gets dealer name for search.
        /// </summary>
        /// <param name="strEntityID"></param>
        /// <param name="strfind"></param>
        /// <returns></returns>
        internal DataTable GET_Dealer_Name(string strEntityID, string strfind)
        {
            // Searches the entity's active dealers by a substring of DealerName, sorted by name.
            try
            {

                SQL = new StringBuilder();
                IDbDataParameter[] oP = new IDbDataParameter[2];
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                SQL.AppendLine("SELECT DealerId,DealerName FROM " + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails" + DB_Com_Methods.WNLC());
                //This query also select Dealerentity which is associated with other book
                SQL.AppendLine(" WHERE Dealer_Entity_Id = @strEntityID AND DealerName LIKE @strfind ");
                SQL.AppendLine(" AND DealerActivationFlag = 0 ORDER BY DealerName");
                oP[0] = oConn.GetINParameter("@strEntityID", Core_String.gFixSQLString(strEntityID).ToString(), DbType.String);
                // The search text is wrapped as a contains pattern. Example: "abc" becomes
                // "%abc%", which matches "xabcy". An empty search text becomes "%%", which matches
                // every non-NULL name.
                oP[1] = oConn.GetINParameter("@strfind", "%" + Core_String.gFixSQLString(strfind).ToString() + "%", DbType.String);
                return oConn.GetDataTable(SQL.ToString(), oP);
            }
            catch (Exception fltException)
            { throw new FaultException(fltException.GetBaseException().Message); }
            finally
            { oConn = null; SQL = null; }
        }
        #endregion
       
        #region "Get Book details tool3"
        /// <summary>
        /// It gets book details.
        /// </summary>
        /// <param name="strEntityID"></param>
        /// <param name="strfind"></param>
        /// <returns></returns>
        internal DataTable GET_Book_Name(string strEntityID, string strfind)
        {
            // Searches the entity's active books by the start of BookName, returning BookId and
            // BookName.
            try
            {
                SQL = new StringBuilder();
                IDbDataParameter[] oP = new IDbDataParameter[2];
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                SQL.AppendLine("SELECT BookId,BookName  FROM " + PELRORIO_DBN.Instance().DCDDBName + "..BookDetails" + DB_Com_Methods.WNLC());
                // This fragment has no leading space. The previous AppendLine already ended with a
                // newline, so WHERE still stays apart from the table name.
                SQL.AppendLine("WHERE Book_Entity_Id = @strEntityID AND BookActivationFlag = 0 AND ");
                SQL.AppendLine("  BookName like @strfind  ORDER BY BookName");
                oP[0] = oConn.GetINParameter("@strEntityID", Core_String.gFixSQLString(strEntityID).ToString(), DbType.String);
                // Only a trailing % is added, making this a prefix search. Example: "FX" becomes
                // "FX%", which matches "FX Desk" but not "Spot FX".
                oP[1] = oConn.GetINParameter("@strfind", Core_String.gFixSQLString(strfind).ToString() + "%", DbType.String);
                return oConn.GetDataTable(SQL.ToString(), oP);
            }
            catch (Exception fltException)
            { throw new FaultException(fltException.GetBaseException().Message); }
            finally
            { oConn = null; SQL = null; }
        }
        #endregion

        #region "mappedBooks tool3"
        /// <summary>
        /// It gets the searched unmapppedbooks.
        /// </summary>
        /// <param name="strEntityID"></param>
        /// <param name="strfindUbook"></param>
        /// <returns></returns>
        internal DataTable Get_SearchUBook_List(string strEntityID, string strfindUbook, string DealerId)
        {
            // Combines the exclusion used by Get_UnMappedBooks with a contains search on BookName.
            // It returns active books of the entity that match the pattern and are not the book
            // held by the dealer's row.
            try
            {
                SQL = new StringBuilder();
                // Four parameters: the entity id twice (@strEntityID outer, @strEntityID1 in the
                // subquery), the pattern and the dealer id.
                IDbDataParameter[] oP = new IDbDataParameter[4];
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                // The columns come back as BookName then BookID, the reverse of GET_Book_Name and
                // Get_Book_List. A caller reading by column index must allow for that.
                SQL.AppendLine("SELECT BookName,BookID  FROM " + PELRORIO_DBN.Instance().DCDDBName + "..BookDetails" + DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE BookActivationFlag=0 AND Book_Entity_ID=@strEntityID ");
                SQL.AppendLine(" AND BookName Like @strfindUbook");
                SQL.AppendLine(" AND  BookName NOT IN (");
                // coalesce keeps a NULL BookName from turning the NOT IN test unknown for every
                // book, the same as in Get_UnMappedBooks.
                SQL.AppendLine("SELECT coalesce(BookName,'')  FROM " + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails" + DB_Com_Methods.WNLC() + " WHERE DealerId=@DealerId  and Dealer_Entity_Id =@strEntityID1  ");
                SQL.AppendLine(")");
                SQL.AppendLine("order by BookName");

                oP[0] = oConn.GetINParameter("@strEntityID", Core_String.gFixSQLString(strEntityID).ToString(), DbType.String);
                oP[1] = oConn.GetINParameter("@strfindUbook", "%" + Core_String.gFixSQLString(strfindUbook).ToString() + "%", DbType.String);
                oP[2] = oConn.GetINParameter("@DealerId", Core_String.gFixSQLString(DealerId).ToString(), DbType.String);
                oP[3] = oConn.GetINParameter("@strEntityID1", strEntityID, DbType.String);

                return oConn.GetDataTable(SQL.ToString(), oP);
            }
            catch (Exception fltException)
            { throw new FaultException(fltException.GetBaseException().Message); }
            finally
            { oConn = null; SQL = null; }
        }
        #endregion

        #region "Get searched unmappeddealers tool3"
        /// <summary>
        /// It gets the searched unmapped dealers.
        /// </summary>
        /// <param name="strEntityID"></param>
        /// <param name="Dealer_Name"></param>
        /// <returns></returns>
        internal System.Data.DataTable Get_SearchUnmappedDealerList(string strEntityID, string Dealer_Name, string selected_book)
        {
            // Same filter as Get_UnmappedDealerList, plus a contains match on DealerName.
            try
            {
                SQL = new StringBuilder();
                System.Data.IDbDataParameter[] oP = new IDbDataParameter[3];
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                SQL.AppendLine("SELECT DealerId,DealerName  FROM " + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails" + DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE BookName <>@selected_book And DealerName LIKE @Dealer_Name ");
                SQL.AppendLine(" AND Dealer_Entity_Id = @strEntityID AND DealerActivationFlag=0 ORDER BY DealerName ");
                oP[0] = oConn.GetINParameter("@strEntityID", Core_String.gFixSQLString(strEntityID).ToString(), DbType.String);
                // Example: a Dealer_Name of "ab" becomes "%ab%". Dealers whose name contains "ab"
                // and whose BookName is not the selected book are returned.
                oP[1] = oConn.GetINParameter("@Dealer_Name", "%" + Core_String.gFixSQLString(Dealer_Name).ToString() + "%", DbType.String);
                oP[2] = oConn.GetINParameter("@selected_book", Core_String.gFixSQLString(selected_book).ToString(), DbType.String);
                
                return oConn.GetDataTable(SQL.ToString(), oP);
            }
            catch (Exception fltException)
            { throw new FaultException(fltException.GetBaseException().Message); }
            finally
            { oConn = null; SQL = null; }
        }
        #endregion
  
        #region "Get_MapUnmappedBookToDealer tool1"
        /// <summary>
        /// It  maps the book  to the corresponding dealer.
        /// </summary>
        /// <param name="EntityMode"></param>
        /// <param name="strUnBookName"></param>
        /// <param name="strDealerID"></param>
        /// <param name="strDealerName"></param>
        /// <param name="strUserName"></param>
        /// <param name="strEntityID"></param>
        /// <returns></returns>
        internal bool Get_MapUnmappedBookToDealer(string EntityMode, string strUnBookName, string strDealerID, string strDealerName, string strUserName, string ip_address, string strEntityID)
        {
            // Maps one dealer to a book by writing an "O" audit row, updating BookName, then
            // writing an "N" audit row, all after BeginTransaction.
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                SQL = new StringBuilder();
                IDbDataParameter[] oTempParam = new IDbDataParameter[7];
                bool IsSuccess;
                string strQuery = "";
                string strSequenceId="";
                // An empty sequence id makes the audit helper compute the next SequenceId for this
                // dealer from DealerDetails_Log.
                strSequenceId="";
                oConn.BeginTransaction(OnErrorAction.RollBack);

                // The helper fills the seven slots of oTempParam in place, because the array
                // object is shared with the caller, and returns only the INSERT text. Nothing is
                // inserted until ExecuteSQL runs it.
                strQuery = Dealer_Book_Map_AuditTrail("U", "O", strUserName, strDealerID, oConn, ip_address, oTempParam, strSequenceId);
                
                
                // This audit row copies the dealer exactly as it is before the update, so the log
                // keeps the old BookName.
                if (oConn.ExecuteSQL(strQuery, oTempParam))
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                    IDbDataParameter[] oTempParam1 = new IDbDataParameter[3];
                    SQL = new StringBuilder();
                    oTempParam1[0] = oConn.GetINParameter("@strUnBookName", Core_String.gFixSQLString(strUnBookName).ToString(), DbType.String);
                    oTempParam1[1] = oConn.GetINParameter("@strDealerID", Core_String.gFixSQLString(strDealerID).ToString(), DbType.String);
                    oTempParam1[2] = oConn.GetINParameter("@strEntityID", Core_String.gFixSQLString(strEntityID).ToString(), DbType.String);
                    // The update touches only the active row with this dealer id in this entity.
                    // Any earlier BookName is overwritten, which is how a dealer moves from one
                    // book to another.
                    SQL.AppendLine("Update " + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails  set BookName = @strUnBookName ");
                    SQL.AppendLine(" WHERE DealerId=@strDealerID And DealerActivationFlag = 0 ");
                    SQL.AppendLine(" AND Dealer_Entity_Id = @strEntityID");
                    if (oConn.ExecuteSQL(SQL.ToString(), oTempParam1))
                    {
                        IDbDataParameter[] oTempParam2 = new IDbDataParameter[7];
                        // Running the audit again after the update records the new BookName as the
                        // "N" row for the same dealer.
                        strQuery = Dealer_Book_Map_AuditTrail("U", "N", strUserName, strDealerID, oConn, ip_address, oTempParam2, strSequenceId);
                        if (oConn.ExecuteSQL(strQuery, oTempParam2))
                        {
                            IsSuccess = true;
                            oConn.CommitTransaction(OnErrorAction.RollBack, true);
                        }
                        else
                        {
                            IsSuccess = false;
                            oConn.RollBackTransaction(true);
                        }
                    }
                    else
                    {
                        IsSuccess = false;
                        oConn.RollBackTransaction(true);
                    }
                }
                else
                {
                    IsSuccess = false;
                    oConn.RollBackTransaction(true);
                }

                // The method returns true only when the "O" insert, the update and the "N" insert
                // all reported success. Every false result has already called RollBackTransaction
                // in the branches above.
                if (IsSuccess)
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    oConn.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception fltException)
            { throw new FaultException(fltException.GetBaseException().Message); }
            finally
            { oConn = null; SQL = null; }
        }
        #endregion
   
        #region "Dealer_Book_Map_AuditTrail tool1"
        /// <summary>
        /// This method implements the audi trail
        /// </summary>
        /// <param name="strIUDType"></param>
        /// <param name="strOldNewFlag"></param>
        /// <param name="strUserName"></param>
        /// <param name="strDealerID"></param>
        /// <param name="oConn"></param>
        /// <param name="ip_address"></param>
        /// <param name="param1"></param>
        /// <param name="O_strSequenceId"></param>
        /// <returns></returns>
        internal string Dealer_Book_Map_AuditTrail(string strIUDType, string strOldNewFlag, string strUserName, string strDealerID, IFINIQDBAccess oConn, string ip_address, IDbDataParameter[] param1, string O_strSequenceId)
        {
            // Builds an INSERT...SELECT that copies a dealer's DealerDetails row, with its
            // DealerMisc columns, into DealerDetails_Log together with audit columns. It fills
            // param1 with the seven values the text needs. The only statement it runs itself is
            // the MAX(SequenceId) read.
            try
            {
                SQL = new StringBuilder();
                System.Text.StringBuilder strTempSQL = new StringBuilder();
                IDbDataParameter[] oP = new IDbDataParameter[1];
                // The oConn argument is replaced at once by a new DCD accessor. The MAX read and
                // the IsIdentitySet check run on that accessor, not on the one the caller passed.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                DataTable InMemDataTable = null;
                string myCurrentDateTime = "";
                // The audit time comes from Core_Date.PelroRioCurrentDateTime as a string and is
                // later bound as @currentDate with DbType.String.
                myCurrentDateTime = Core_Date.PelroRioCurrentDateTime();
                // Tells whether DealerDetails_Log.AuditId is an identity column. When it is not,
                // this statement must supply AuditId itself.
                bool iIsIdentitySet = oConn.IsIdentitySet(PELRORIO_DBN.Instance().DCDDBName, "DealerDetails_Log", "AuditId");

                oP[0] = oConn.GetINParameter("@dtRow", strDealerID, DbType.String);
                
                // Reads the highest SequenceId already logged for this dealer, so each new audit
                // row for a dealer gets the next number.
                SQL.AppendLine("SELECT MAX(SequenceId) AS 'Cnt' FROM " + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails_Log" + DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE DealerId = @dtRow");
                InMemDataTable = oConn.GetDataTable(SQL.ToString(), oP);


                // The sequence id is computed only when the caller passes null or empty, which is
                // what every caller in this class does.
                if (string.IsNullOrEmpty(O_strSequenceId))
                {
                    if (InMemDataTable != null && InMemDataTable.Rows.Count > 0)
                    {
                        if (!(Convert.IsDBNull(InMemDataTable.Rows[0]["Cnt"].ToString())))
                        {
                            if (InMemDataTable.Rows[0]["Cnt"].ToString() != "")
                            {
                                // Traced cases: Cnt "0" gives "1"; Cnt "4" gives "5". When the
                                // dealer has no log rows, MAX is NULL and DBNull's ToString is "",
                                // so the empty-string branch below gives "1".
                                if (Convert.ToBoolean(Convert.ToInt32(InMemDataTable.Rows[0]["Cnt"].ToString()) == 0))
                                {
                                    O_strSequenceId = Convert.ToString(1);
                                }
                                else
                                {
                                    O_strSequenceId = Convert.ToString(Convert.ToInt32(InMemDataTable.Rows[0]["Cnt"]) + 1);
                                }
                            }
                            else
                            {
                                O_strSequenceId = Convert.ToString(1);
                            }
                        }
                        else
                        {
                            O_strSequenceId = Convert.ToString(1);
                        }
                    }
                    else
                    {
                        O_strSequenceId = Convert.ToString(1);
                    }
                }



                // The INSERT column list and the SELECT list further down must stay in the same
                // order. AuditId is added to both at the same position, after Misc10.
                strTempSQL.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails_Log (DealerId,DealerName,PhoneNumber,DealerActivationFlag,BookName,Dealer_Entity_Id ");
                
                strTempSQL.AppendLine(", DealerType, Misc1, Misc2, Misc3, Misc4, Misc5, Misc6, Misc7, Misc8, Misc9, Misc10 ");
                if (!iIsIdentitySet)
                {
                    strTempSQL.AppendLine(" , AuditId ");
                }


                // These audit columns line up with the parameters bound below: IUDType, old/new
                // flag, user, time, sequence id and IP.
                strTempSQL.AppendLine(" ,IUDType,Old_New_Flag,AuditActionBy,AuditActionAt,SequenceId,AuditIp ");

                strTempSQL.AppendLine(" ,AuditMisc1,AuditMisc2,AuditMisc3,AuditMisc4,AuditMisc5 )");

                // DealerId is qualified with DD because DealerMisc also has a DealerId, as the
                // join condition shows.
                strTempSQL.AppendLine(" SELECT DD.DealerId,DD.DealerName,PhoneNumber,DealerActivationFlag,BookName,Dealer_Entity_Id");

                strTempSQL.AppendLine(", DealerType, Misc1, Misc2, Misc3, Misc4, Misc5, Misc6, Misc7, Misc8, Misc9, Misc10 ");
                
                if (!iIsIdentitySet)
                {
                    // The next AuditId is fetched now through DB_Com_Methods.GetNextValue and
                    // placed into the text as a literal, so it is fixed when the text is built,
                    // not when it runs.
                    strTempSQL.AppendLine(" , " + DB_Com_Methods.GetNextValue(oConn, PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails_Log", "AuditId").ToString());
                    strTempSQL.AppendLine("  ,@strIUDType,@strOldNewFlag,@strUserName as AuditActionBy,@currentDate,@O_strSequenceId ,@ip_address");
                    strTempSQL.AppendLine(" ,'' as AuditMisc1,'' as AuditMisc2,'' as AuditMisc3,'' as AuditMisc4,'' As AuditMisc5 ");
                    // This comma join with the WHERE condition works as an inner join. It gives
                    // one log row per DealerMisc row of the dealer, and none if the dealer has no
                    // DealerMisc row.
                    strTempSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails DD," + PELRORIO_DBN.Instance().DCDDBName + "..DealerMisc DM WHERE DD.DealerId = DM.DealerId AND DD.DealerId =@dtRow");
                }

                // The slot positions 0 to 6 are fixed, and callers allocate arrays of exactly
                // seven. @dtRow is created again here as a new parameter for the caller's
                // statement, separate from oP used for the MAX read.
                param1[0] = oConn.GetINParameter("@strIUDType", strIUDType, DbType.String);
                param1[1] = oConn.GetINParameter("@strOldNewFlag", strOldNewFlag, DbType.String);
                param1[2] = oConn.GetINParameter("@strUserName", strUserName, DbType.String);
                param1[3] = oConn.GetINParameter("@currentDate", myCurrentDateTime, DbType.String);
                param1[4] = oConn.GetINParameter("@O_strSequenceId", O_strSequenceId, DbType.String);
                param1[5] = oConn.GetINParameter("@ip_address", ip_address, DbType.String);
                param1[6] = oConn.GetINParameter("@dtRow", strDealerID, DbType.String);

                // Only the text is returned. The caller runs it with the filled array on its own
                // accessor.
                return strTempSQL.ToString();
            }
            catch (Exception fltException)
            { throw new FaultException(fltException.GetBaseException().Message); }
            finally
            { oConn = null; SQL = null; }
        }
        #endregion

        #region "Get_MapUnmappedDealerToBook tool2"
        /// <summary>
        /// This method Map the unmapped dealer to the selected book
        /// </summary>
        /// <param name="EntityMode"></param>
        /// <param name="strEntityID"></param>
        /// <param name="I_MapUnmappedDealerToBookDetail"></param>
        /// <returns></returns>
        internal bool Get_MapUnmappedDealerToBook(string EntityMode, string strEntityID, string BookName, string strUserName, string ip_address, PelroRio.DataContract.DealerBookMapping.MapUnmappedDealerToBookDetail[] I_MapUnmappedDealerToBookDetail)
        {
            // The accessor and BeginTransaction sit outside the try, so a failure in them reaches
            // the caller as the original exception, not a FaultException.
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
            oConn.BeginTransaction(OnErrorAction.RollBack);
            System.Data.DataTable dtTableUDealer = new System.Data.DataTable("Dummy");
            // ToDataTable turns the contract array into rows. The loop reads the column
            // "UDealerID" by name and columns 0 and 1 by position, using column 1 as the dealer
            // name in the update.
            dtTableUDealer = I_MapUnmappedDealerToBookDetail.ToDataTable<PelroRio.DataContract.DealerBookMapping.MapUnmappedDealerToBookDetail>();


            SQL = new StringBuilder();
            int i;
            bool bSuccess = false;
            try
            {
                // For each dealer the loop runs an "O" audit, the update and an "N" audit, and
                // commits after each fully successful dealer. The first failure rolls back and
                // breaks. Example: with three dealers where the second update fails, the loop
                // stops at i = 1 and returns false. An empty array skips the loop and returns
                // false.
                for (i = 0; i <= (dtTableUDealer.Rows.Count - 1); i++)
                {
                    string strQuery;
                    // Declared inside the loop, so it is empty for every dealer and each dealer's
                    // audit rows take that dealer's own next SequenceId.
                    string strSequenceId = "";
                    System.Data.IDbDataParameter[] param1 = new IDbDataParameter[7];
                    // param1 is passed by ref; the helper fills its seven slots with the values
                    // the returned INSERT expects.
                    strQuery = Get_DealerDetails_AuditTrail_SQL("U", "O", strUserName, dtTableUDealer.Rows[i]["UDealerID"].ToString(), oConn, ip_address, ref param1, strSequenceId);


                    if (oConn.ExecuteSQL(strQuery, param1))
                    {
                        SQL = new StringBuilder();
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                        System.Data.IDbDataParameter[] oTempParam = new IDbDataParameter[4];
                        oTempParam[0] = oConn.GetINParameter("@BookName", Core_String.gFixSQLString(BookName).ToString(), DbType.String);
                        oTempParam[1] = oConn.GetINParameter("@strEntityID", Core_String.gFixSQLString(strEntityID).ToString(), DbType.String);
                        oTempParam[2] = oConn.GetINParameter("@dtTableUDealer", dtTableUDealer.Rows[i][1].ToString(), DbType.String);
                        oTempParam[3] = oConn.GetINParameter("@dtTableUDealer1", dtTableUDealer.Rows[i][0].ToString(), DbType.String); //dealerID

                        SQL.AppendLine("Update " + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails WITH(ROWLOCK) set BookName=@BookName ");
                        // The row must match on dealer id, dealer name, active flag and entity. If
                        // the name sent for a dealer differs from the stored one, no row matches
                        // that condition.
                        SQL.AppendLine(" WHERE DealerId=@dtTableUDealer1 And DealerActivationFlag = 0 AND DealerName=@dtTableUDealer");
                        SQL.AppendLine(" AND Dealer_Entity_Id = @strEntityID");
                        if (oConn.ExecuteSQL(SQL.ToString(), oTempParam))
                        {
                            System.Data.IDbDataParameter[] param2 = new IDbDataParameter[7];
                            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                            // The "N" audit after the update captures the dealer with its new
                            // BookName.
                            strQuery = Get_DealerDetails_AuditTrail_SQL("U", "N", strUserName, dtTableUDealer.Rows[i]["UDealerID"].ToString(), oConn, ip_address, ref param2, strSequenceId);


                            if (oConn.ExecuteSQL(strQuery, param2))
                            {
                                bSuccess = true;
                                oConn.CommitTransaction(OnErrorAction.RollBack, true);
                            }
                            else
                            {
                                bSuccess = false;
                                oConn.RollBackTransaction(true);
                                break;
                            }
                        }
                        else
                        {
                            bSuccess = false;
                            oConn.RollBackTransaction(true);
                            break;
                        }
                    }
                    else
                    {
                        bSuccess = false;
                        oConn.RollBackTransaction(true);
                        break;
                    }
                }
               // The result reflects only the last dealer processed: true after a full pass, false
               // after a break or with no dealers.
               return bSuccess;
            }
            catch (Exception fltException)
            { throw new FaultException(fltException.GetBaseException().Message); }
            finally
            { oConn = null; SQL = null; }
        }
        #endregion

        #region "Get_DealerDetails_AuditTrail_SQL tool2"
        /// <summary>
        /// This method implements the audi trail
        /// </summary>
        /// <param name="strIUDType"></param>
        /// <param name="strOldNewFlag"></param>
        /// <param name="strUserName"></param>
        /// <param name="DealerId"></param>
        /// <param name="oConn"></param>
        /// <param name="ip_address"></param>
        /// <param name="parameter"></param>
        /// <param name="O_strSequenceId"></param>
        /// <returns></returns>
        internal string Get_DealerDetails_AuditTrail_SQL(string strIUDType, string strOldNewFlag, string strUserName, string DealerId, IFINIQDBAccess oConn, string ip_address, ref System.Data.IDbDataParameter[] parameter, string O_strSequenceId)
        {
            // Produces the same log INSERT as Dealer_Book_Map_AuditTrail. It differs in three
            // ways: it takes the parameter array by ref, it uses an explicit INNER JOIN with WNLC
            // hints, and it creates its accessor before the try, so a failure there is not wrapped
            // in a FaultException.
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
            SQL = new StringBuilder();
            System.Text.StringBuilder strTempSQL = new StringBuilder();
            try
            {
                DataTable InMemDataTable = null;
                string myCurrentDateTime = "";
                myCurrentDateTime = Core_Date.PelroRioCurrentDateTime();
                bool iIsIdentitySet = oConn.IsIdentitySet(PELRORIO_DBN.Instance().DCDDBName, "DealerDetails_Log", "AuditId");

                IDbDataParameter[] oP = new IDbDataParameter[1];
                
                // Same per-dealer MAX(SequenceId) read as in Dealer_Book_Map_AuditTrail, run on
                // this method's own accessor.
                SQL.AppendLine("SELECT  MAX(SequenceId) AS 'Cnt' FROM " + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails_Log" + DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE DealerId = @dtRow");
                oP[0] = oConn.GetINParameter("@dtRow", DealerId, DbType.String);
                InMemDataTable = oConn.GetDataTable(SQL.ToString(), oP);

                if (string.IsNullOrEmpty(O_strSequenceId))
                {
                    if (InMemDataTable != null && InMemDataTable.Rows.Count > 0)
                    {
                        if (!(Convert.IsDBNull(InMemDataTable.Rows[0]["Cnt"].ToString())))
                        {
                            if (InMemDataTable.Rows[0]["Cnt"].ToString() != "")
                            {
                                // Traced cases: Cnt "12" gives "13"; Cnt "0" gives "1". With no
                                // prior rows, the NULL MAX reads as "" and the branch below gives
                                // "1".
                                if (Convert.ToBoolean(Convert.ToInt32(InMemDataTable.Rows[0]["Cnt"].ToString()) == 0))
                                {
                                    O_strSequenceId = Convert.ToString(1);
                                }
                                else
                                {
                                    O_strSequenceId = Convert.ToString(Convert.ToInt32(InMemDataTable.Rows[0]["Cnt"]) + 1);
                                }
                            }
                            else
                            {
                                O_strSequenceId = Convert.ToString(1);
                            }
                        }
                        else
                        {
                            O_strSequenceId = Convert.ToString(1);
                        }
                    }
                    else
                    {
                        O_strSequenceId = Convert.ToString(1);
                    }
                }

                 strTempSQL.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails_Log (DealerId,DealerName,PhoneNumber,DealerActivationFlag,BookName,Dealer_Entity_Id");
                
                strTempSQL.AppendLine(", DealerType, Misc1, Misc2, Misc3, Misc4, Misc5, Misc6, Misc7, Misc8, Misc9, Misc10 ");
                // AuditId is listed only when it is not an identity column, so in that case the
                // INSERT names one more column.
                if (!iIsIdentitySet)
                {
                    strTempSQL.AppendLine(" , AuditId ");
                }

                strTempSQL.AppendLine(" ,IUDType,Old_New_Flag,AuditActionBy,AuditActionAt,SequenceId,AuditIp");
                strTempSQL.AppendLine(" ,AuditMisc1,AuditMisc2,AuditMisc3,AuditMisc4,AuditMisc5 )");

                strTempSQL.AppendLine(" SELECT DD.DealerId,DD.DealerName,PhoneNumber,DealerActivationFlag,BookName,Dealer_Entity_Id");

                strTempSQL.AppendLine(", DealerType, Misc1, Misc2, Misc3, Misc4, Misc5, Misc6, Misc7, Misc8, Misc9, Misc10 ");
                if (!iIsIdentitySet)
                {
                    // The next AuditId is fixed into the text when it is built, through
                    // DB_Com_Methods.GetNextValue.
                    strTempSQL.AppendLine(" , " + DB_Com_Methods.GetNextValue(oConn, PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails_Log", "AuditId").ToString());
                    strTempSQL.AppendLine(" ,@strIUDType,@strOldNewFlag,@strUserName as AuditActionBy,@currentDate,@O_strSequenceId ,@ip_address");
                    strTempSQL.AppendLine(" ,'' as AuditMisc1,'' as AuditMisc2,'' as AuditMisc3,'' as AuditMisc4,'' As AuditMisc5 ");
                    strTempSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails DD " + DB_Com_Methods.WNLC());
                    // The inner join means a dealer without a DealerMisc row produces no log row.
                    // A dealer with several DealerMisc rows produces one log row per DealerMisc
                    // row.
                    strTempSQL.AppendLine(" INNER JOIN " + PELRORIO_DBN.Instance().DCDDBName + "..DealerMisc DM " + DB_Com_Methods.WNLC() + " ON DD.DealerId = DM.DealerId  ");
                    strTempSQL.AppendLine("  WHERE DD.DealerId =@dtRow");
                }

                // The parameter layout matches Dealer_Book_Map_AuditTrail slot for slot, so
                // callers allocate seven entries either way.
                parameter[0] = oConn.GetINParameter("@strIUDType", strIUDType, DbType.String);
                parameter[1] = oConn.GetINParameter("@strOldNewFlag", strOldNewFlag, DbType.String);
                parameter[2] = oConn.GetINParameter("@strUserName", strUserName, DbType.String);
                parameter[3] = oConn.GetINParameter("@currentDate", myCurrentDateTime, DbType.String);
                parameter[4] = oConn.GetINParameter("@O_strSequenceId", O_strSequenceId, DbType.String);
                parameter[5] = oConn.GetINParameter("@ip_address", ip_address, DbType.String);
                parameter[6] = oConn.GetINParameter("@dtRow", DealerId, DbType.String);
                return strTempSQL.ToString();


            }
            catch (Exception fltException)
            { throw new FaultException(fltException.GetBaseException().Message); }
            finally
            { oConn = null; SQL = null; }

        }

        #endregion

        #region "Get_MappedBookfromDealer tool2"
        /// <summary>
        /// This method unmap the book from the corresponding dealer
        /// </summary>
        /// <param name="EntityMode"></param>
        /// <param name="strUnBookName"></param>
        /// <param name="strDealerID"></param>
        /// <param name="strDealerName"></param>
        /// <param name="strUserName"></param>
        /// <param name="strEntityID"></param>
        /// <returns></returns>
        internal bool Get_MappedBookfromDealer(string EntityMode, string strUnBookName, string strDealerID, string strDealerName, string strUserName, string ip_address, string strEntityID)
        {

            // Unmaps one dealer by setting its BookName to '', with "O" and "N" audit rows around
            // the update.
            SQL = new StringBuilder();
            try
            {
                bool IsSuccess;
                string strQuery = "";
                string strSequenceId = "";
                strSequenceId = "";

                IDbDataParameter[] oTempParam = new IDbDataParameter[7];

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                // The audit text is built, and its MAX(SequenceId) read runs, before
                // BeginTransaction is called.
                strQuery = Dealer_Book_Map_AuditTrail("U", "O", strUserName, strDealerID, oConn, ip_address, oTempParam, strSequenceId);

                oConn.BeginTransaction(OnErrorAction.RollBack);
                if (oConn.ExecuteSQL(strQuery, oTempParam))
                {
                    IDbDataParameter[] oTempParam1 = new IDbDataParameter[2];
                    SQL = new StringBuilder();
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                    oTempParam1[0] = oConn.GetINParameter("@strDealerID", Core_String.gFixSQLString(strDealerID).ToString(), DbType.String);
                    oTempParam1[1] = oConn.GetINParameter("@strEntityID", Core_String.gFixSQLString(strEntityID).ToString(), DbType.String);
                    // BookName becomes '' rather than NULL. That keeps the dealer visible to the
                    // <> filters of the unmapped-dealer lists and out of the BookName join in
                    // DB_Get_MappedBooks.
                    SQL.AppendLine("Update " + PELRORIO_DBN.Instance().DCDDBName + " ..DealerDetails  set BookName='' ");
                    SQL.AppendLine(" WHERE DealerId=@strDealerID And DealerActivationFlag = 0 ");
                    SQL.AppendLine(" AND Dealer_Entity_Id = @strEntityID");

                    if (oConn.ExecuteSQL(SQL.ToString(), oTempParam1))
                    {
                        IDbDataParameter[] oTempParam2 = new IDbDataParameter[7];
                        // The "N" row logs the dealer with the emptied BookName.
                        strQuery = Dealer_Book_Map_AuditTrail("U", "N", strUserName, strDealerID, oConn, ip_address, oTempParam2, strSequenceId);

                        if (oConn.ExecuteSQL(strQuery, oTempParam2))
                        {
                            IsSuccess = true;
                            oConn.CommitTransaction(OnErrorAction.RollBack, true);
                        }
                        else
                        {
                            IsSuccess = false;
                            oConn.RollBackTransaction(true);
                        }
                    }
                    else
                    {
                        IsSuccess = false;
                        oConn.RollBackTransaction(true);
                    }
                }
                else
                {
                    IsSuccess = false;
                    oConn.RollBackTransaction(true);
                }
                // Returns true only when the "O" insert, the update and the "N" insert all
                // reported success.
                if (IsSuccess)
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    oConn.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception fltException)
            { throw new FaultException(fltException.GetBaseException().Message); }
            finally
            { oConn = null; SQL = null; }
        }
        #endregion
 
        #region "UnmapDealerFromBook tool3"
        /// <summary>
        /// This method unmaps the selected dealers from the book
        /// </summary>
        /// <param name="EntityMode"></param>
        /// <param name="strUserName"></param>
        /// <param name="strBookName"></param>
        /// <param name="strEntityID"></param>
        /// <param name="ip_address"></param>
        /// <param name="I_UnmapDealersfromBookDetail"></param>
        /// <returns></returns>
        internal bool UnmapDealerFromBook(string EntityMode, string strUserName, string strBookName, string strEntityID, string ip_address, PelroRio.DataContract.DealerBookMapping.UnmapDealersfromBookDetail[] I_UnmapDealersfromBookDetail)
        {
            // Unmaps several dealers one by one, using the same audit-update-audit pattern as
            // Get_MapUnmappedDealerToBook but writing ''. Here BeginTransaction runs inside the
            // try.
            System.Data.DataTable dtTableMappedDealer = new System.Data.DataTable("Dummy");
            dtTableMappedDealer = I_UnmapDealersfromBookDetail.ToDataTable<PelroRio.DataContract.DealerBookMapping.UnmapDealersfromBookDetail>();


            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

            SQL = new StringBuilder();
            int i;
            bool bSuccess = false;
            string strQuery = "";
            string strSequenceId = "";
            try
            {
                //This method commits the transaction

                i = 0;
                oConn.BeginTransaction(OnErrorAction.RollBack);
                for (i = 0; i <= (dtTableMappedDealer.Rows.Count - 1); i++)// loop to get all the dealers
                {
                    // Reset for each dealer, so the helper computes a fresh next SequenceId from
                    // that dealer's own log rows.
                    strSequenceId = "";
                    System.Data.IDbDataParameter[] param1 = new IDbDataParameter[7];

                    // The helper fills param1 by ref. The "O" row stores the dealer's current
                    // BookName before it is cleared.
                    strQuery = Get_DealerDetails_AuditTrail_SQL("U", "O", strUserName, dtTableMappedDealer.Rows[i]["UDealerID"].ToString(), oConn, ip_address, ref param1, strSequenceId);


                    if (oConn.ExecuteSQL(strQuery, param1))
                    {
                        System.Data.IDbDataParameter[] oTempParam = new IDbDataParameter[3];
                        SQL = new StringBuilder();
                        // Column 0 of the converted table is bound as the dealer id and column 1
                        // as the dealer name; both must match the stored row.
                        oTempParam[0] = oConn.GetINParameter("@dtTableMappedDealer1", dtTableMappedDealer.Rows[i][0].ToString(), DbType.String);

                        oTempParam[1] = oConn.GetINParameter("@dtTableMappedDealer", dtTableMappedDealer.Rows[i][1].ToString(), DbType.String);
                        oTempParam[2] = oConn.GetINParameter("@strEntityID", Core_String.gFixSQLString(strEntityID).ToString(), DbType.String);
                        // ROWLOCK asks SQL Server to lock only the updated rows. BookName is set
                        // to '', the value the unmapped-dealer queries expect.
                        SQL.AppendLine("Update " + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails WITH(ROWLOCK) set BookName='' ");

                        SQL.AppendLine(" WHERE DealerId=@dtTableMappedDealer1 And DealerActivationFlag = 0 AND DealerName=@dtTableMappedDealer");
                        SQL.AppendLine(" AND Dealer_Entity_Id = @strEntityID");

                        if (oConn.ExecuteSQL(SQL.ToString(), oTempParam))
                        {
                            System.Data.IDbDataParameter[] param2 = new IDbDataParameter[7];

                            strQuery = Get_DealerDetails_AuditTrail_SQL("U", "N", strUserName, dtTableMappedDealer.Rows[i]["UDealerID"].ToString(), oConn, ip_address, ref param2, strSequenceId);


                            // A successful "N" insert commits this dealer's change before the loop
                            // moves to the next dealer.
                            if (oConn.ExecuteSQL(strQuery, param2))
                            {
                                bSuccess = true;
                                oConn.CommitTransaction(OnErrorAction.RollBack, true);
                            }
                            else
                            {
                                bSuccess = false;
                                oConn.RollBackTransaction(true);
                                break;
                            }
                        }
                        else
                        {
                            bSuccess = false;
                            oConn.RollBackTransaction(true);
                            break;
                        }
                    }
                    else
                    {
                        bSuccess = false;
                        oConn.RollBackTransaction(true);
                        break;
                    }
                }
               // Returns the outcome of the last dealer handled. An empty array returns false.
               return bSuccess;

            }
            catch (Exception fltException)
            {
                // Unlike the other write methods, this catch calls RollBackTransaction before
                // turning the error into a FaultException.
                oConn.RollBackTransaction(true);
                throw new FaultException(fltException.GetBaseException().Message);
            }

            finally
            { oConn = null; SQL = null; }
        }
        #endregion


    }

}
