/*
 * Data access for book assignments: it finds the book recorded on a customer or dealer row,
 * rewrites that BookName, lists active logins whose user role is APPLICATION, and reads and
 * maintains Login_Book_Map rows. Every method reassigns the shared oConn accessor, and most also
 * reassign the SQL builder, so calls on one instance must not overlap. Some methods null those
 * fields in a finally block once they finish. The two write methods run their statements inside
 * one transaction on oConn, commit only if every step reported success and roll back otherwise.
 * Most failures surface as a FaultException that carries only the innermost exception's message.
 */
using System;
using System.Text;
using System.Data;
using System.ServiceModel;

using PelroRio.DataContracts.PelroRio_BookSetUp;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.DB_Provider.DB_PelroRio_BookSetUp
{
    partial class DB_BookSetUp
    {
        /// <summary>
        /// Two-step lookup: it reads BookName from the customer or dealer row whose name equals
        /// I_strCompare, then returns BookId and BookName from BookDetails for that name. It
        /// returns null when the first query finds no row or the first row's BookName is DBNull.
        /// Only the first matching row is used, so if two customers share a name the book comes
        /// from whichever row the database returns first.
        /// </summary>
        internal DataTable DB_GetBookId(string I_strCompare, string Key)
        {
            SQL = new StringBuilder();
            DataTable dtBookName;
            try
            {
                IDbDataParameter[] parameters = new IDbDataParameter[1];

                // Key is matched without regard to case, so "customer", "Customer" and "CUSTOMER"
                // all take this branch. A null Key throws here and comes back to the caller as a
                // FaultException.
                if(Key.ToUpper()== "CUSTOMER")
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                    SQL.AppendLine("Select BookName From " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails " + DB_Com_Methods.WNLC() + " Where CustomerName= @I_strCompare ");
                }
                else if(Key.ToUpper() == "DEALER")
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                    SQL.AppendLine("Select BookName From " + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails " + DB_Com_Methods.WNLC() + " Where DealerName= @I_strCompare ");
                }
                // The name is bound as a parameter rather than concatenated, so quotes in a
                // customer or dealer name reach the query unchanged.
                parameters[0] = this.oConn.GetINParameter("@I_strCompare", I_strCompare, DbType.String);
                dtBookName = oConn.GetDataTable(SQL.ToString(), parameters);

                // Both guards are needed. An empty table would make Rows[0] throw, and calling
                // ToString on a DBNull value would search BookDetails for an empty name.
                if ((dtBookName.Rows.Count != 0) && (!(dtBookName.Rows[0]["BookName"] is DBNull)))
                {
                    SQL = new StringBuilder();
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                    IDbDataParameter[] bookParameters = new IDbDataParameter[1];
                    // The BookName read in step one becomes the parameter of step two, and a fresh
                    // accessor and builder are taken for it.
                    bookParameters[0] = this.oConn.GetINParameter("@BookName", dtBookName.Rows[0]["BookName"].ToString(), DbType.String);
                    SQL.AppendLine("Select BookId ,BookName From " + PELRORIO_DBN.Instance().DCDDBName + "..BookDetails " + DB_Com_Methods.WNLC() + " Where BookName = @BookName");
                    return oConn.GetDataTable(SQL.ToString(), bookParameters);
                }
                else
                {
                    // Null, not an empty table, means that no name matched or that the match has
                    // no book, so callers must test for null before reading Rows.
                    return null;
                }

            }
            catch (Exception ex)
            {
                // GetBaseException walks down to the innermost exception, so only that message is
                // sent back and the outer exception types are dropped.
                throw new FaultException(ex.GetBaseException().Message);
            }

        }

        /// <summary>
        /// Sets BookName on each CustomerDetails or DealerDetails row whose id is given in
        /// IA_UdtDealerInfo, with every update in one transaction. It returns true and commits only
        /// if every update succeeds. A failed update stops the loop and rolls back. An identifier
        /// other than CustomerIdentity or Dealer returns false on the first element, and an empty
        /// array skips the loop and rolls back, returning false. I_EntityId is accepted but not
        /// read.
        /// </summary>
        internal bool DB_UpdateBookAssignment(ObjectInfo[] IA_UdtDealerInfo, PelroRio_Identifier.ObjectIdentifier I_UdeIdentifer, long I_EntityId = 0)
        {

            Object[] l_obj_data = new Object[21];
            DataTable l_objdata_table;
            bool blexists = false;
            int l_iletrate = 0;
            string l_cmdtext = "";
            try
            {
                // Both identifiers take the same accessor. The choice between them only matters
                // later, in the loop, where it picks the table to update.
                if ((I_UdeIdentifer) == (PelroRio_Identifier.ObjectIdentifier.CustomerIdentity))
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                }
                else if ((I_UdeIdentifer) == (PelroRio_Identifier.ObjectIdentifier.Dealer))
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                }
                IDbDataParameter[] l_Parameters = new IDbDataParameter[2];

                // The transaction has to be open before the loop, so that all per-element updates
                // commit or roll back together.
                oConn.BeginTransaction(OnErrorAction.Commit);

                // Each element is one object whose ObjectId picks the row and whose BookName is
                // the new value. Elements are processed in array order.
                for (l_iletrate = 0; l_iletrate <= IA_UdtDealerInfo.Length - 1; l_iletrate++)
                {
                    l_Parameters = new IDbDataParameter[2];
                    if ((I_UdeIdentifer) == (PelroRio_Identifier.ObjectIdentifier.CustomerIdentity))
                    {
                        // This statement has no database prefix, unlike the dealer branch, so it
                        // runs against the database the accessor points to.
                        l_cmdtext = "Update CustomerDetails set BookName=@BookName where CustomerId = @ObjectId ";                        
                        blexists = true;

                        l_Parameters[0] = this.oConn.GetINParameter("@BookName", IA_UdtDealerInfo[l_iletrate].BookName, DbType.String);
                        l_Parameters[1] = this.oConn.GetINParameter("@ObjectId", IA_UdtDealerInfo[l_iletrate].ObjectId.ToString(), DbType.String);

                    }
                    else if ((I_UdeIdentifer) == (PelroRio_Identifier.ObjectIdentifier.Dealer))
                    {
                        // Reads the dealer row joined to DealerMisc with a left join, so a dealer
                        // without a misc row still returns one row, with null misc columns. The
                        // same two-parameter array is passed even though only @ObjectId appears in
                        // this query.
                        l_cmdtext = "SELECT * FROM " + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails DD " + DB_Com_Methods.WNLC();
                        l_cmdtext += " LEFT OUTER JOIN " + PELRORIO_DBN.Instance().DCDDBName + "..DealerMisc DM " + DB_Com_Methods.WNLC() + " ON DD.DealerId = DM.DealerId ";
                        l_cmdtext += " WHERE DD.DealerId=@ObjectId ";

                        l_Parameters[0] = this.oConn.GetINParameter("@BookName", IA_UdtDealerInfo[l_iletrate].BookName, DbType.String);
                        l_Parameters[1] = this.oConn.GetINParameter("@ObjectId", IA_UdtDealerInfo[l_iletrate].ObjectId.ToString(), DbType.String);

                        l_objdata_table = oConn.GetDataTable(l_cmdtext, l_Parameters);
                        if (l_objdata_table.Rows.Count != 0)
                        {
                            // Copies the dealer's current values into l_obj_data slot by slot.
                            // Text fields pass through Core_String.gFixSQLString, and slot 10
                            // takes the new BookName from the input rather than the stored one.
                            l_obj_data[0] = DB_Com_Methods.Get_Record_Value(l_objdata_table.Rows[0], "DealerId");
                            l_obj_data[1] = Core_String.gFixSQLString(DB_Com_Methods.Get_Record_Value(l_objdata_table.Rows[0], "DealerName"));
                            l_obj_data[2] = DB_Com_Methods.Get_Record_Value(l_objdata_table.Rows[0], "PhoneNumber");
                            l_obj_data[3] = DB_Com_Methods.Get_Record_Value(l_objdata_table.Rows[0], "DealerActivationFlag");
                            l_obj_data[4] = DB_Com_Methods.Get_Record_Value(l_objdata_table.Rows[0], "DealerType");
                            l_obj_data[5] = Core_String.gFixSQLString(DB_Com_Methods.Get_Record_Value(l_objdata_table.Rows[0], "Misc1"));
                            l_obj_data[6] = Core_String.gFixSQLString(DB_Com_Methods.Get_Record_Value(l_objdata_table.Rows[0], "Misc2"));
                            l_obj_data[7] = Core_String.gFixSQLString(DB_Com_Methods.Get_Record_Value(l_objdata_table.Rows[0], "Misc3"));
                            l_obj_data[8] = Core_String.gFixSQLString(DB_Com_Methods.Get_Record_Value(l_objdata_table.Rows[0], "Misc4"));
                            l_obj_data[9] = Core_String.gFixSQLString(DB_Com_Methods.Get_Record_Value(l_objdata_table.Rows[0], "Misc5"));
                            // Slot 10 holds the incoming BookName, so this array mixes the stored
                            // dealer values with the value about to be written.
                            l_obj_data[10] = IA_UdtDealerInfo[l_iletrate].BookName;
                            l_obj_data[11] = Core_String.gFixSQLString(DB_Com_Methods.Get_Record_Value(l_objdata_table.Rows[0], "Misc6"));
                            l_obj_data[12] = Core_String.gFixSQLString(
                                DB_Com_Methods.Get_Record_Value(l_objdata_table.Rows[0],
                                "DD_Target_Profit_Frequency"));
                            l_obj_data[13] = Core_String.gFixSQLString(
                                DB_Com_Methods.Get_Record_Value(l_objdata_table.Rows[0],
                                "DD_Target_Profit_Value"));
                            l_obj_data[14] = Core_String.gFixSQLString(
                               DB_Com_Methods.Get_Record_Value(l_objdata_table.Rows[0],
                               "Misc7"));
                            l_obj_data[15] = Core_String.gFixSQLString(
                                DB_Com_Methods.Get_Record_Value(l_objdata_table.Rows[0],
                                "Misc8"));
                            l_obj_data[16] = Core_String.gFixSQLString(
                                DB_Com_Methods.Get_Record_Value(l_objdata_table.Rows[0],
                                "Misc9"));
                        }

                        // The dealer update reuses the same parameter array built above, binding
                        // @BookName and @ObjectId for the current element.
                        l_cmdtext = "Update " + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails " + DB_Com_Methods.WRLC() + " set BookName=@BookName where DealerId = @ObjectId ";
                        blexists = true;
                    }
                    // blexists is set true in either known branch and is only reset on failure, so
                    // it records whether every element so far was handled.
                    if (blexists)
                    {
                        if (!(oConn.ExecuteSQL(l_cmdtext, l_Parameters)))
                        {
                            blexists = false;
                            break;
                        }
                    }
                    else
                    {
                        // This path returns at once without reaching the commit or rollback below.
                        blexists = false;
                        return false;
                    }
                }
                // Reached after the loop finishes or breaks. A break leaves blexists false, so one
                // failed update rolls back every earlier update in this call.
                if (blexists)
                {
                    oConn.CommitTransaction(OnErrorAction.Commit, true);
                    return true;
                }
                else
                {
                    oConn.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Returns the L_Id column for active logins whose user has role APPLICATION, sorted
        /// ascending. An EntityId of 0, the default, returns logins from every entity. Any other
        /// value keeps only logins whose Login_Entity_Id equals it.
        /// </summary>
        internal DataTable DB_GetAllLogins(long EntityId = 0)
        {
            SQL = new StringBuilder();
            IDbDataParameter[] parameters = new IDbDataParameter[1];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The @EntityId parameter is always bound, even when the query text chosen below
                // does not use it.
                parameters[0] = this.oConn.GetINParameter("@EntityId", EntityId.ToString(), DbType.String);
                
                // Zero means "no entity filter". Any non-zero value, negative ones included, adds
                // the Login_Entity_Id condition.
                if(EntityId !=0)
                {
                    SQL.AppendLine("SELECT L_Id FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Login L " + DB_Com_Methods.WNLC() + "," + 
                        PELRORIO_DBN.Instance().CommonDBName + "..Users U " + DB_Com_Methods.WNLC() + 
                        " WHERE Active = 1 AND U.U_Id=L.U_Id AND Login_Entity_Id = @EntityId " +
                        " AND Upper(U.ROLE)='APPLICATION' Order By L_Id");
                }
                else
                {
                    SQL.AppendLine("SELECT L_Id FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Login L " + DB_Com_Methods.WNLC() + "," + 
                        PELRORIO_DBN.Instance().CommonDBName + "..Users U " + DB_Com_Methods.WNLC() + 
                        " WHERE Active = 1 AND U.U_Id=L.U_Id" +
                        " AND Upper(U.ROLE)='APPLICATION' Order By L_Id");
                }
                return oConn.GetDataTable(SQL.ToString(), parameters);
            }
            catch ( Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Returns the logins linked to entities through Entity_Member_Map, keeping only member
        /// rows of type 'L' whose login is active and whose user role is APPLICATION. Member_Id is
        /// aliased to L_Id, so callers get the same column name as from DB_GetAllLogins. With
        /// EntityId 0, mapped logins of all entities are returned.
        /// </summary>
        internal DataTable DBGetMappedEntityLogins(long EntityId = 0)
        {
            SQL = new StringBuilder();
            IDbDataParameter[] parameters = new IDbDataParameter[1];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parameters[0] = this.oConn.GetINParameter("@EntityId", EntityId.ToString(), DbType.String);
                
                if(EntityId !=0 )
                {
                    // A login mapped to the entity counts even if its own Login_Entity_Id is
                    // different, because membership here comes from the map table.
                    SQL.AppendLine("SELECT EMM.Member_Id AS L_Id FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map EMM " + DB_Com_Methods.WNLC() + "," +
                        PELRORIO_DBN.Instance().CommonDBName + "..Login L " + DB_Com_Methods.WNLC() + "," + 
                        PELRORIO_DBN.Instance().CommonDBName + "..Users U " + DB_Com_Methods.WNLC() + 
                        " WHERE L.Active = 1 AND EMM.Entity_Id = @EntityId AND EMM.Member_Id = L.L_Id AND EMM.Member_Type = 'L' AND U.U_Id=L.U_Id" +
                        " AND Upper(U.ROLE)='APPLICATION' Order By EMM.Member_Id ");

                }
                else
                {
                    SQL.AppendLine("SELECT EMM.Member_Id AS L_Id FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map EMM " + DB_Com_Methods.WNLC() + "," +
                        PELRORIO_DBN.Instance().CommonDBName + "..Login L " + DB_Com_Methods.WNLC() + "," + 
                        PELRORIO_DBN.Instance().CommonDBName + "..Users U " + DB_Com_Methods.WNLC() +
                        " WHERE L.Active = 1 AND EMM.Member_Id = L.L_Id AND EMM.Member_Type = 'L' AND U.U_Id=L.U_Id" + 
                        " AND Upper(U.ROLE)='APPLICATION' Order By EMM.Member_Id ");
                }
                return oConn.GetDataTable(SQL.ToString(), parameters);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Same login list as DB_GetAllLogins, optionally narrowed by a further equality on U.U_ID
        /// against the UserGroup value. A null or empty UserGroup adds no such filter. The entity
        /// filter follows the same zero rule as the other login queries.
        /// </summary>
        internal DataTable DB_GetUserGroupSpecificLogins(string UserGroup, long EntityId = 0)
        {
            SQL = new StringBuilder();
            IDbDataParameter[] parameters = new IDbDataParameter[2];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parameters[0] = this.oConn.GetINParameter("@EntityId", EntityId.ToString(), DbType.String);
                // UserGroup.ToString() is called before the null check below, so a null UserGroup
                // throws here and reaches the caller as a FaultException, even though later code
                // treats null as "no filter".
                parameters[1] = this.oConn.GetINParameter("@UserGroup", UserGroup.ToString(), DbType.String);

                if (EntityId != 0)
                {
                    SQL.AppendLine("SELECT L_Id FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Login L " + DB_Com_Methods.WNLC() + "," +
                        PELRORIO_DBN.Instance().CommonDBName + "..Users U " + DB_Com_Methods.WNLC() + 
                        " WHERE Active = 1 AND U.U_Id=L.U_Id " + 
                        " AND Login_Entity_Id = @EntityId  " +
                        " AND Upper(U.ROLE)='APPLICATION'");

                    // AppendLine ends each fragment with a newline, so the added AND clause and
                    // the ORDER BY land on separate lines and still form valid SQL.
                    if(!string.IsNullOrEmpty(UserGroup))
                    {
                        SQL.AppendLine("AND U.U_ID= @UserGroup ");
                    }
                    SQL.AppendLine(" Order By L_Id ");
                }
                else
                {
                    SQL.AppendLine("SELECT L_Id FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Login L " + DB_Com_Methods.WNLC() + "," +
                        PELRORIO_DBN.Instance().CommonDBName + "..Users U " + DB_Com_Methods.WNLC() + 
                        " WHERE Active = 1 AND U.U_Id=L.U_Id "+
                        " AND Upper(U.ROLE)='APPLICATION'");

                    if (!string.IsNullOrEmpty(UserGroup))
                    {
                        SQL.AppendLine("AND U.U_ID= @UserGroup ");
                    }

                    SQL.AppendLine(" Order By L_Id ");
                }
                return oConn.GetDataTable(SQL.ToString(), parameters);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Returns the BookName of every book mapped to LoginId in Login_Book_Map, joining across
        /// two databases: the map from the definition database and BookDetails from the DCD
        /// database. When EntityId is non-zero, both the map row and the book must carry that
        /// entity id.
        /// </summary>
        internal DataTable DB_GetByBookName_LoginID(string LoginId, long EntityId = 0)
        {
            SQL = new StringBuilder();
            IDbDataParameter[] parameters = new IDbDataParameter[2];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                parameters[0] = this.oConn.GetINParameter("@LoginId", LoginId, DbType.String);
                parameters[1] = this.oConn.GetINParameter("@EntityId", EntityId.ToString(), DbType.String);
                SQL.AppendLine(" Select BD.BookName ");
                // The lock hint here comes from the factory's WITHNOLOCKClause rather than from
                // DB_Com_Methods.WNLC() as in the other queries.
                SQL.AppendLine(" From " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_Book_Map LBM " + PELRORIO_DB_FACTORY.CreateFactory().NoNDatabaseAccessor().WITHNOLOCKClause());
                SQL.AppendLine(" ," + PELRORIO_DBN.Instance().DCDDBName + "..BookDetails BD " + PELRORIO_DB_FACTORY.CreateFactory().NoNDatabaseAccessor().WITHNOLOCKClause());
                SQL.AppendLine(" Where LBM_LoginId= @LoginId ");
                SQL.AppendLine(" AND  LBM.LBM_BookId=BD.BookId");
                // The same @EntityId value filters both tables, so a mapping whose book belongs to
                // another entity is dropped.
                if (EntityId != 0)
                {
                    SQL.AppendLine(" AND  LBM.LBM_Entity_Id = @EntityId ");
                    SQL.AppendLine(" AND  BD.Book_Entity_Id = @EntityId ");
                }
                return oConn.GetDataTable(SQL.ToString(), parameters);
            }
            catch (Exception ex)
            {

                // Unlike its neighbours, this method throws a plain Exception that names the
                // method and keeps the original exception as InnerException, instead of a
                // FaultException.
                throw new Exception("Error occurred  at DB_GetByBookName_LoginID : " + ex.Message, ex);
            }
            finally
            {
                // Both shared fields are cleared even after a successful return. The returned
                // DataTable was filled earlier, so it stays usable, but a later method must assign
                // oConn and SQL again before using them.
                oConn = null;
                SQL = null;
            }

        }
     
        /// <summary>
        /// Reverse of DB_GetByBookName_LoginID: it lists each LBM_LoginId mapped to the given book
        /// id, together with the book's name, so a book mapped to three logins gives three rows
        /// with the same BookName.
        /// </summary>
        internal DataTable DB_GetLoginID_ByBookName(string BookID, long EntityId = 0)
        {
            SQL = new StringBuilder();
            IDbDataParameter[] parameters = new IDbDataParameter[2];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                parameters[0] = this.oConn.GetINParameter("@BookID", BookID, DbType.String);
                parameters[1] = this.oConn.GetINParameter("@EntityId", EntityId.ToString(), DbType.String);
                SQL.AppendLine("Select LBM_LoginId,BD.BookName  ");
                SQL.AppendLine(" From " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_Book_Map LBM" + PELRORIO_DB_FACTORY.CreateFactory().NoNDatabaseAccessor().WITHNOLOCKClause());
                SQL.AppendLine(" ," + PELRORIO_DBN.Instance().DCDDBName + "..BookDetails BD " + PELRORIO_DB_FACTORY.CreateFactory().NoNDatabaseAccessor().WITHNOLOCKClause());
                SQL.AppendLine(" Where LBM_BookId= @BookID ");
                SQL.AppendLine(" AND  LBM.LBM_BookId = BD.BookId");
                // Only a positive EntityId adds the entity filter. Zero and negative values both
                // return mappings from every entity.
                if (EntityId != 0 && EntityId > 0)
                {
                    SQL.AppendLine(" AND  LBM.LBM_Entity_Id = @EntityId ");
                    SQL.AppendLine(" AND  BD.Book_Entity_Id = @EntityId ");
                }
                return oConn.GetDataTable(SQL.ToString(), parameters);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Returns true only when BookDetails has both BD_Target_Profit_Frequency and
        /// BD_Target_Profit_Value, as reported by the accessor for the common database. If either
        /// column is missing the result is false.
        /// </summary>
        internal bool Is_BD_Target_Profit_Frequency_And_BD_Target_Profit_Frequency_Column_Exist()
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The && short-circuits, so the second column is checked only if the first one
                // exists.
                if(oConn.ColumnExists("BookDetails", "BD_Target_Profit_Frequency")&&
                    oConn.ColumnExists("BookDetails", "BD_Target_Profit_Value"))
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
        /// Adds or removes Login_Book_Map rows for one entity, writing an audit entry for each row,
        /// all in one transaction. Each non-null element supplies a book id in ObjectId and a login
        /// id in ObjectName. It returns true and commits only if at least one row was written or
        /// deleted and no step failed. Otherwise it rolls back and returns false. For example, a
        /// Map call where every pair already exists writes nothing and returns false.
        /// </summary>
        internal bool DB_UpdateLoginBookAssignment(MapAction I_udtMapAction, ObjectInfo[] IA_UdtDealerInfo, int I_EntityId, string ip_address, string UserID)
        {
            int l_iletrate = 0;
            // This local SQL hides the class field of the same name, so the shared builder is left
            // untouched by this method.
            StringBuilder SQL = new StringBuilder();
            int NextValue = 0;
            bool retresult = false;
            DataTable dtExistingMappings;
            DataRow[] FinalDataRow;
            IDbDataParameter[] parameters = new IDbDataParameter[4];
            try
            {
                this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                // Map inserts only pairs that are missing. UnMap deletes the given pairs. Both
                // open the transaction before any write.
                if (I_udtMapAction == MapAction.Map)
                {
                    oConn.BeginTransaction(OnErrorAction.Commit);
                    // Existing mappings for the entity are read once, before the loop, and the
                    // entity id is inlined as integer text.
                    dtExistingMappings = oConn.GetDataTable("SELECT LBM_ID,LBM_BookID,LBM_LoginID FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_Book_Map " + DB_Com_Methods.WNLC() + " WHERE LBM_Entity_ID = " + I_EntityId.ToString());
                    // Isert into Login_Book_Map table 
                    for (l_iletrate = 0; l_iletrate <= IA_UdtDealerInfo.Length - 1; l_iletrate++)
                    {
                        if ((IA_UdtDealerInfo[l_iletrate] != null))
                        {
                            // Looks up the pair in the in-memory table with a DataTable filter
                            // expression. Single quotes in the login id are doubled so that a name
                            // like O'Neil stays inside the string literal, and a null ObjectName
                            // is matched as an empty string.
                            FinalDataRow = dtExistingMappings.Select("LBM_BookID=" + IA_UdtDealerInfo[l_iletrate].ObjectId.ToString() + " AND LBM_LoginID ='" + (IA_UdtDealerInfo[l_iletrate].ObjectName ?? string.Empty).Replace("'", "''") + "'");
                            // If Not Now records exists then it neg mapping insert it
                            if (FinalDataRow == null || FinalDataRow.Length == 0)
                            {
                                // The new LBM_ID comes from DB_Com_Methods.GetNextValue on this
                                // same accessor, so it is obtained while the transaction is open.
                                NextValue = DB_Com_Methods.GetNextValue(this.oConn, "Login_Book_Map", "LBM_ID");

                                SQL = new StringBuilder();
                                SQL.AppendLine(" INSERT INTO Login_Book_Map (LBM_ID,LBM_LoginID,LBM_BookId,LBM_Entity_Id) ");
                                SQL.AppendLine(" VALUES (@LBM_ID, @LBM_LoginID,@LBM_BookId,@LBM_Entity_Id)");
                                parameters = new IDbDataParameter[4];
                                parameters[0] = this.oConn.GetIntParameter("@LBM_ID", NextValue);
                                parameters[1] = this.oConn.GetINParameter("@LBM_LoginID", IA_UdtDealerInfo[l_iletrate].ObjectName, DbType.String);
                                parameters[2] = this.oConn.GetINParameter("@LBM_BookId", IA_UdtDealerInfo[l_iletrate].ObjectId.ToString(), DbType.String);
                                parameters[3] = this.oConn.GetIntParameter("@LBM_Entity_Id", I_EntityId);

                                // The insert and its audit row must both succeed. If either fails,
                                // the loop stops and the rollback below also undoes inserts from
                                // earlier elements.
                                if (this.oConn.ExecuteSQL(SQL.ToString(), parameters))
                                {
                                    // Audit action "I" records the insert with the book id, login
                                    // id, client address and acting user, on the same oConn as the
                                    // insert.
                                    if (DB_Login_Book_Map_AuditTrail("I", IA_UdtDealerInfo[l_iletrate].ObjectId.ToString(), IA_UdtDealerInfo[l_iletrate].ObjectName, this.oConn, ip_address, UserID))
                                    {
                                        retresult = true;
                                    }
                                    else
                                    {
                                        retresult = false;
                                        break;
                                    }

                                }

                                else
                                {
                                    retresult = false;
                                    break;
                                }
                            }
                        }
                    }
                }
                else if (I_udtMapAction == MapAction.UnMap)
                {
                    // The UnMap path does not read existing mappings, so deleting a pair that is
                    // not present still counts as success as long as ExecuteSQL reports true.
                    oConn.BeginTransaction(OnErrorAction.Commit);
                    // Deleting from Login_Book_Map table 
                    for (l_iletrate = 0; l_iletrate <= IA_UdtDealerInfo.Length - 1; l_iletrate++)
                    {
                        if ((IA_UdtDealerInfo[l_iletrate] != null))
                        {
                            SQL = new StringBuilder();
                            SQL.AppendLine("DELETE FROM Login_Book_Map ");
                            SQL.AppendLine(" WHERE LBM_LoginID = @LBM_LoginID ");
                            SQL.AppendLine(" AND LBM_BookID = @LBM_BookID " + " AND LBM_Entity_ID = @LBM_Entity_ID" );
                            parameters = new IDbDataParameter[3];
                            parameters[0] = this.oConn.GetINParameter("@LBM_LoginID", IA_UdtDealerInfo[l_iletrate].ObjectName, DbType.String);
                            parameters[1] = this.oConn.GetINParameter("@LBM_BookId", IA_UdtDealerInfo[l_iletrate].ObjectId.ToString(), DbType.String);
                            parameters[2] = this.oConn.GetIntParameter("@LBM_Entity_Id", I_EntityId);
                            // The "D" audit entry is written before the delete, so a failed delete
                            // leaves an audit row that the rollback on this same connection has to
                            // undo.
                            if (DB_Login_Book_Map_AuditTrail("D", IA_UdtDealerInfo[l_iletrate].ObjectId.ToString(), IA_UdtDealerInfo[l_iletrate].ObjectName, this.oConn, ip_address, UserID))
                            {
                                if (this.oConn.ExecuteSQL(SQL.ToString(), parameters ))
                                {
                                    retresult = true;
                                }
                                else
                                {
                                    retresult = false;
                                    break;
                                }
                            }
                            else
                            {
                                retresult = false;
                                break;
                            }
                        }
                    }
                }

                // retresult holds the outcome of the last element processed. A break leaves it
                // false, so one failure rolls back the whole batch.
                if (retresult == true)
                {
                    this.oConn.CommitTransaction(OnErrorAction.Commit, true);
                    return true;
                }
                else
                {
                    this.oConn.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Any exception rolls back before it is rethrown, so a failure partway through
                // leaves no partial mapping changes behind.
                this.oConn.RollBackTransaction(true);
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                // The shared accessor is cleared on every exit, so the next caller must obtain a
                // new one.
                oConn = null;

            }
        }

        /// <summary>
        /// Returns true when Login_Book_Map has at least one row for the book id, across all
        /// entities and logins. The integer id is inlined into the query text.
        /// </summary>
        internal bool DB_ISExistLoginBookAssignment(int I_BookId )
        {           
            StringBuilder SQL = new StringBuilder();
            try
            {
                this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                // All three columns are fetched, but only the row count decides the result. For
                // example, a book mapped to two logins gives two rows and returns true.
                DataTable dtExistingMappings = oConn.GetDataTable("SELECT LBM_ID,LBM_BookID,LBM_LoginID FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_Book_Map " + DB_Com_Methods.WNLC() + " WHERE LBM_BookID = " + I_BookId.ToString());
                if (dtExistingMappings.Rows.Count > 0)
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
            finally
            {
                oConn = null;
            }
        }
    }
}
